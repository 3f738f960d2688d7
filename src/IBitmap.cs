/*
 * A read-only grid of boolean cells with Width and Height, indexed by x and y.
 */
using UnityEngine;

public interface IBitmap
{

	int Width
	{
		get;
	}

	int Height
	{
		get;
	}

	bool this[int x, int y] { get; }

}
