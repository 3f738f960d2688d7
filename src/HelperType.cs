/// <summary>
/// Lists helper shapes: solid and wire solids, flat markers, polygon, or None.
/// </summary>
public enum HelperType
{
	Cube,
	Sphere,
	WireCube,
	WireSphere,
	Dot,
	Cross,
	X,
	Circle,
	Polygon,
	None
}
