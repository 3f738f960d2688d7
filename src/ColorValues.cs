/*
 * Declares ColorValues: the R, G, B and A channels plus the hue, saturation and value components.
 */
using UnityEngine;

public enum ColorValues
{
    R,
    G,
    B,
    A,
    Hue,
    Saturation,
    Value
}
