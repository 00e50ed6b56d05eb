/*
 * A directed link from ParentState to TargetState; either may be null.
 */
namespace Dravevio.NextGenAP.Controls.SequenceElements
{
    public class SequenceConnectionElement
    {
        public SequenceStateElement ParentState { get; set; }

        public SequenceStateElement TargetState { get; set; }
    }
}
