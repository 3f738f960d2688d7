/*
 * Orientation of a point triple: clockwise, counter-clockwise, or on one line.
 */
namespace Poly2Tri
{
    public enum Orientation
    {
        CW,
        CCW,
        Collinear
    };
}
