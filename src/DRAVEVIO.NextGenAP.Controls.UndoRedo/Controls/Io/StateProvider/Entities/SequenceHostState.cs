/*
 * Snapshot of a host by position: state labels in order, connections as index pairs, and the
 * active state's index, with -1 for none.
 */
using System.Collections.Generic;

namespace Dravevio.NextGenAP.Controls.Io.StateProvider.Entities
{
    public class SequenceHostState
    {
        public List<string> StateLabels { get; } = new List<string>();

        // Each connection as the orders of its parent and its target state.
        public List<KeyValuePair<int, int>> Connections { get; } = new List<KeyValuePair<int, int>>();

        public int ActiveStateOrder { get; set; }
    }
}
