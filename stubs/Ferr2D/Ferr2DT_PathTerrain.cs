/*
 * Stand-in for Ferr2D's path terrain component (it builds a terrain mesh along a path). Nothing is
 * drawn here: vertexColor is kept and Build records that the terrain was built.
 */
using UnityEngine;

public class Ferr2DT_PathTerrain : MonoBehaviour, Ferr2D_IPath
{
	public Color vertexColor = Color.white;

	public int buildCount;  // how many times Build ran

	public void Build(bool aFullRebuild)
	{
		buildCount++;
	}
}
