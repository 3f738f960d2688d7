/*
 * Declares Ferr2D_IPath, a path whose Build takes a flag choosing a full rebuild.
 */
using UnityEngine;
using Poly2Tri;

public interface Ferr2D_IPath
{
	void Build(bool aFullRebuild);
}
