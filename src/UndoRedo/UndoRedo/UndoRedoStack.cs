/*
 * Keeps a bounded last-in, first-out history in a list whose end is the top. When the list is
 * full, Push drops the oldest entry at index 0. Pop, Peek and GetItemOrNull return null instead of
 * throwing on an empty stack or an out-of-range index.
 */
using System.Collections.Generic;
using System.Linq;
using Dravevio.NextGenAP.Controls.Io.StateProvider.Entities;

namespace Dravevio.NextGenAP.Core.UndoRedo
{
    public class UndoRedoStack : List<UndoRedoStackItem>
    {
        /// <summary>
        /// Zero means no limit, and it stays zero unless the constructor gets a positive value.
        /// </summary>
        private readonly int _capacity;

        public UndoRedoStack(int capacity)
        {
            if (capacity > 0)
            {
                _capacity = capacity;
            }
        }

        public void Push(SequenceHostState state, string name, int prevSequenceState, int nextSequenceState)
        {
            // With capacity 3 and three items, the next push removes index 0 first, so Count stays
            // 3.
            if (_capacity > 0 && Count == _capacity)
            {
                RemoveAt(0);
            }

            Add(new UndoRedoStackItem(state, name, prevSequenceState, nextSequenceState));
        }

        public UndoRedoStackItem Pop()
        {
            if (Count == 0)
            {
                return null;
            }

            var lastItem = this.Last();
            RemoveAt(Count - 1);
            return lastItem;
        }

        internal UndoRedoStackItem Peek()
        {
            if (Count == 0)
            {
                return null;
            }
            
            return this.Last();
        }

        internal UndoRedoStackItem GetItemOrNull(int index)
        {
            if (index < 0)
            {
                return null;
            }

            if (index >= Count)
            {
                return null;
            }

            return this[index];
        }
    }
}
