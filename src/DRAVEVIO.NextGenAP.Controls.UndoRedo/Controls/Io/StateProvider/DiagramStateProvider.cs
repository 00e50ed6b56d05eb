/*
 * Turns a host into a position-based snapshot and builds new elements back from one. States are
 * recorded by their order in Items. Connections are recorded as index pairs into that order, so
 * the snapshot holds no element references.
 */
using System.Collections.Generic;
using System.Linq;
using Dravevio.NextGenAP.Controls.Abstract;
using Dravevio.NextGenAP.Controls.Hosts;
using Dravevio.NextGenAP.Controls.Io.StateProvider.Entities;
using Dravevio.NextGenAP.Controls.SequenceElements;
using Dravevio.NextGenAP.Core.Io;

namespace Dravevio.NextGenAP.Controls.Io.StateProvider
{
    public class DiagramStateProvider
    {
        public SequenceHostState GetSequenceHostState(SequenceHost host)
        {
            var states = host.GetSequenceStates().ToList();
            var hostState = new SequenceHostState { ActiveStateOrder = SequenceHost.GetOrderOfActiveSequenceState(host) };
            hostState.StateLabels.AddRange(states.Select(x => x.Label));
            // Connections come from each state's StOutputs, not from Items; a parent or target not
            // among the states is stored as -1.
            foreach (var connection in states.SelectMany(x => x.StOutputs))
            {
                hostState.Connections.Add(new KeyValuePair<int, int>(states.IndexOf(connection.ParentState), states.IndexOf(connection.TargetState)));
            }

            return hostState;
        }

        public void RestoreFromState(SequenceHostState state, out List<IStateExtractable> loadedStates,
            out IStateExtractable activeState, IConnectionFactory connectionFactory, out List<SequenceConnectionElement> connections)
        {
            // The new states carry only their labels; SequenceHost is not set here.
            var states = state.StateLabels.Select(x => new SequenceStateElement { Label = x }).ToList();
            loadedStates = states.Cast<IStateExtractable>().ToList();
            // Only -1 means no active state; any other out-of-range order throws.
            activeState = state.ActiveStateOrder == -1 ? null : states[state.ActiveStateOrder];
            // Since the factory adds each connection to its parent's StOutputs, labels [Start,
            // Run] with pair (0, 1) give Start an output to Run.
            connections = state.Connections.Select(x => connectionFactory.CreateConnection(states[x.Key], states[x.Value])).ToList();
        }
    }
}
