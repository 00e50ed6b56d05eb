/*
 * Builds a MEF container over the assembly that defines IUndoRedoManager and takes the manager
 * from it. It then builds a sequence host with two connected states and registers it with the
 * process-wide SequenceHostHelper. After each step it prints the host's states, connections and
 * active state, and the manager's stack counts and peeked orders. The snapshot is saved before the
 * Stop state is added, so the saved item comes before the edit it names. The last step registers a
 * fresh host while keeping the same manager instance.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Dravevio.NextGenAP.Controls;
using Dravevio.NextGenAP.Controls.Hosts;
using Dravevio.NextGenAP.Controls.SequenceElements;
using Dravevio.NextGenAP.Core;

namespace UndoRedoExample
{
    // Does the sequence editor's part: loads the manager through MEF and edits, undoes and redoes a host.
    public static class Program
    {
        /// <summary>
        /// ItemsControl-based hosts are WPF controls, which need a single-threaded apartment
        /// thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(IUndoRedoManager).Assembly));
            // MEF's GetExportedValue throws unless exactly one IUndoRedoManager export is found in
            // that assembly.
            var manager = container.GetExportedValue<IUndoRedoManager>();

            var host = new SequenceHost();
            // The helper holds one host for the whole process, so this makes host the registered
            // one before any edit.
            SequenceHostHelper.Resolve().SetHost(host);
            var start = AddState(host, "Start");
            var run = AddState(host, "Run");
            // CreateConnection also appends the connection to start's StOutputs, so it ends up
            // both in Items and in start's outputs.
            host.Items.Add(host.ConnectionFactory.CreateConnection(start, run));
            // Run is the second state in Items, so its active order is 1.
            host.BaseProgramSequenceState = run;
            Print("start", host, manager);

            // The state orders are left at their default of -1.
            manager.SaveStateToUndoStack("Add state Stop");
            AddState(host, "Stop");
            Print("edit", host, manager);

            manager.UndoState();
            Print("undo", host, manager);

            manager.RedoState();
            Print("redo", host, manager);

            var secondHost = new SequenceHost();
            SequenceHostHelper.Resolve().SetHost(secondHost);
            Print("second host", secondHost, manager);
        }

        private static SequenceStateElement AddState(SequenceHost host, string label)
        {
            var state = new SequenceStateElement { Label = label, SequenceHost = host };
            host.Items.Add(state);
            return state;
        }

        private static void Print(string step, SequenceHost host, IUndoRedoManager manager)
        {
            var states = host.GetSequenceStates().Select(x => x.Label);
            // Connections are read from Items, so connections that are only in some state's
            // StOutputs are not printed.
            var connections = host.Items.OfType<SequenceConnectionElement>().Select(x => x.ParentState.Label + "->" + x.TargetState.Label);
            Console.WriteLine("{0}: states [{1}], connections [{2}], active {3}; undo {4} (peek {5}), redo {6} (peek {7})",
                step, string.Join(", ", states), string.Join(", ", connections), host.BaseProgramSequenceState?.Label,
                manager.GetUndoStackCount(), manager.PeekSequenceStateOrderFromUndoStack(),
                manager.GetRedoStackCount(), manager.PeekSequenceStateOrderFromRedoStack());
        }
    }
}
