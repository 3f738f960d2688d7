/*
 * Terrain fill modes and edge directions. Direction None is fixed at 100, apart from the others.
 */
using UnityEngine;

public enum Ferr2DT_FillMode
{
	Closed,
	Skirt,
	None,
	InvertedClosed,
	FillOnlyClosed,
	FillOnlySkirt
}


public enum Ferr2DT_TerrainDirection
{
	Top,
	Left,
	Right,
	Bottom,
	None = 100
}
