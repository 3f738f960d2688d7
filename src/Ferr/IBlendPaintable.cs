/*
 * Contract for objects that can be blend-painted. OnBeginPaint and OnEndPaint bracket OnPaint
 * strokes, which carry a brush point, size, strength and colour. OverridePainting is exposed as a
 * flag.
 */
using UnityEngine;

namespace Ferr
{
	public interface IBlendPaintable
	{
		bool OverridePainting
		{
			get;
		}

		void OnPaint(Vector3 aBrushPoint, float aBrushSize, float aBrushStrength, Color aColor);
		bool OnSetPaintObject();
		void OnBeginPaint();
		void OnEndPaint();
	}
}
