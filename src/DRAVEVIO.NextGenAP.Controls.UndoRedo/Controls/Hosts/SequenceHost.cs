/*
 * Hosts sequence states and connections in its Items. It tracks the active and the selected state,
 * and finds the active state's position among the states.
 */
using System.Collections.Generic;
using System.Linq;
using Dravevio.NextGenAP.Controls.Abstract;
using Dravevio.NextGenAP.Controls.Models.ConnectionFactory;
using Dravevio.NextGenAP.Controls.SequenceElements;
using Dravevio.NextGenAP.Core.BaseClasses;

namespace Dravevio.NextGenAP.Controls.Hosts
{
    public class SequenceHost : BaseHost
    {
        public IConnectionFactory ConnectionFactory { get; } = new SequenceConnectionFactory();

        public SequenceStateElement BaseProgramSequenceState { get; set; }

        public SequenceStateElement SelectedSequenceState { get; private set; }

        public void SelectSequenceState(SequenceStateElement state)
        {
            SelectedSequenceState = state;
        }

        public IEnumerable<SequenceStateElement> GetSequenceStates()
        {
            return Items.OfType<SequenceStateElement>();
        }

        /// <summary>
        /// Points each output back at its owning state, so connections agree with the list they sit
        /// in.
        /// </summary>
        public static void UpdateParentStateForStOutputs(List<SequenceStateElement> states)
        {
            foreach (var state in states)
            {
                state.StOutputs.ForEach(x => x.ParentState = state);
            }
        }

        /// <summary>
        /// Gives the index among states in Items order, or -1 when no state is active or the active
        /// one is not in Items; for example, [Start, Run] with Run active gives 1.
        /// </summary>
        public static int GetOrderOfActiveSequenceState(SequenceHost host)
        {
            return host.GetSequenceStates().ToList().IndexOf(host.BaseProgramSequenceState);
        }
    }
}
