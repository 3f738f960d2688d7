/*
 * Settings enums for the triangulator. The mode chooses unconstrained, constrained, or
 * polygon-with-holes output. The algorithm has only one choice.
 */
namespace Poly2Tri
{
    /// <summary>
    /// Triangulation mode
    /// </summary>
    public enum TriangulationMode
    {
        /// <summary>
        /// Triangulation of polyrgon shape with max content area (only triangulates inside inlayed shapes)
        /// </summary>
        Unconstrained,

        /// <summary>
        /// Same as Unconstrained, just with constrained edges (only triangulates inside edges)
        /// </summary>
        Constrained,

        /// <summary>
        /// Polygon with holes modes uses polygon along with holes and constrained edges (ignores areas outside of shape)
        /// </summary>
        Polygon
    }

    /// <summary>
    /// Triangle generation (and refinement) algorithm
    /// </summary>
    public enum TriangulationAlgorithm
    {
        /// <summary>
        /// Being the only member, DTSweep is also the value of default(TriangulationAlgorithm).
        /// </summary>
        DTSweep
    }
}
