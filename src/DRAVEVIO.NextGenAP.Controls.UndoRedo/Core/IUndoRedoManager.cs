/*
 * Contract for undo and redo stacks of named saves, each carrying sequence state orders. Callers
 * save before editing, then undo or redo, peek the orders, read the counts, or clear the stacks.
 * Events report saves, undos and redos.
 */
using System;

namespace Dravevio.NextGenAP.Core
{
    public interface IUndoRedoManager
    {
        event EventHandler UndoStateSaved;

        event EventHandler Undone;

        event EventHandler Redone;

        int PeekSequenceStateOrderFromUndoStack();

        void RedoState();

        int PeekSequenceStateOrderFromRedoStack();

        void SaveStateToUndoStack(string stackItemName, int prevSequenceState = -1, int nextSequenceState = -1);

        void ClearRedoStack();

        void ClearUndoRedoStacks();

        void UndoState();

        int GetUndoStackCount();

        int GetRedoStackCount();
    }
}
