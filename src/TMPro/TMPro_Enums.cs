/*
 * Caret side options, and the processing and completed states of a distance-transform compute
 * event.
 */
namespace TMPro
{

    public enum CaretPosition { None, Left, Right };

    public enum Compute_DistanceTransform_EventTypes { Processing, Completed };


}
