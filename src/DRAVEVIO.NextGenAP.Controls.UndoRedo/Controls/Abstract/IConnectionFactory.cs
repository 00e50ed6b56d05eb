/*
 * Creates a connection from one sequence state to another.
 */
using Dravevio.NextGenAP.Controls.SequenceElements;

namespace Dravevio.NextGenAP.Controls.Abstract
{
    public interface IConnectionFactory
    {
        SequenceConnectionElement CreateConnection(SequenceStateElement parentState, SequenceStateElement targetState);
    }
}
