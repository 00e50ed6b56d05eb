/*
 * Holds one undo/redo entry: a SequenceHostState, a display name and two sequence state order
 * values. The constructor sets all four together, and plain properties let them be read or
 * replaced later. UndoRedoStack.Push builds these items and passes its prevSequenceState argument
 * as the selected order.
 */
using Dravevio.NextGenAP.Controls.Io.StateProvider.Entities;

namespace Dravevio.NextGenAP.Core.UndoRedo
{
    public class UndoRedoStackItem
    {
        private SequenceHostState _sequenceHostState;
        private string _itemName;
        private int _selectedSequenceStateOrder;
        private int _nextSequenceStateOrder;

        public SequenceHostState SequenceHostState
        {
            get { return _sequenceHostState; }
            set { _sequenceHostState = value; }
        }

        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public int SelectedSequenceStateOrder
        {
            get { return _selectedSequenceStateOrder; }
            set { _selectedSequenceStateOrder = value; }
        }

        public int NextSequenceStateOrder
        {
            get { return _nextSequenceStateOrder; }
            set { _nextSequenceStateOrder = value; }
        }

        /// <summary>
        /// No argument is checked, so a null state or name is stored exactly as passed.
        /// </summary>
        public UndoRedoStackItem(SequenceHostState state, string name, int selectedSequenceStateOrder, int nextSequenceStateOrder)
        {
            SequenceHostState = state;
            ItemName = name;
            SelectedSequenceStateOrder = selectedSequenceStateOrder;
            NextSequenceStateOrder = nextSequenceStateOrder;
        }
    }
}
