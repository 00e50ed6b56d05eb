/*
 * A labelled state that refers to its host and holds its outgoing connections, which
 * SequenceConnectionFactory appends.
 */
using System.Collections.Generic;
using Dravevio.NextGenAP.Controls.Hosts;
using Dravevio.NextGenAP.Core.Io;

namespace Dravevio.NextGenAP.Controls.SequenceElements
{
    public class SequenceStateElement : IStateExtractable
    {
        public string Label { get; set; }

        public SequenceHost SequenceHost { get; set; }

        public List<SequenceConnectionElement> StOutputs { get; } = new List<SequenceConnectionElement>();
    }
}
