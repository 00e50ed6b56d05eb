/*
 * Builds a connection and registers it in the parent's outputs.
 */
using Dravevio.NextGenAP.Controls.Abstract;
using Dravevio.NextGenAP.Controls.SequenceElements;

namespace Dravevio.NextGenAP.Controls.Models.ConnectionFactory
{
    public class SequenceConnectionFactory : IConnectionFactory
    {
        public SequenceConnectionElement CreateConnection(SequenceStateElement parentState, SequenceStateElement targetState)
        {
            var connection = new SequenceConnectionElement { ParentState = parentState, TargetState = targetState };
            // Keeps StOutputs in step with created connections; calling twice with the same pair
            // adds two connections.
            parentState.StOutputs.Add(connection);
            return connection;
        }
    }
}
