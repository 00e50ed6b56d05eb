/*
 * Keeps undo and redo histories of a sequence diagram as whole-state snapshots, one pair of stacks
 * per host, keyed by the id of the host SequenceHostHelper resolves at the moment of each call.
 * SaveStateToUndoStack snapshots the host before a change and empties the redo history. UndoState
 * and RedoState pop a snapshot, push the current host state onto the opposite stack, then rebuild
 * the host from the popped snapshot in UndoStateFromStack. The sequence-state orders stored with
 * each snapshot let callers peek which state to select next, and events fire after every save,
 * undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Dravevio.NextGenAP.Controls;
using Dravevio.NextGenAP.Controls.Abstract;
using Dravevio.NextGenAP.Controls.Hosts;
using Dravevio.NextGenAP.Controls.Io.StateProvider;
using Dravevio.NextGenAP.Controls.Io.StateProvider.Entities;
using Dravevio.NextGenAP.Controls.Models.ConnectionFactory;
using Dravevio.NextGenAP.Controls.SequenceElements;
using Dravevio.NextGenAP.Core;
using Dravevio.NextGenAP.Core.BaseClasses;
using Dravevio.NextGenAP.Core.Io;

namespace Dravevio.NextGenAP.Core.UndoRedo
{
  /// <summary>
  /// NonShared creation policy gives each importer its own instance, and so its own separate
  /// history dictionaries.
  /// </summary>
  [System.ComponentModel.Composition.Export(typeof (IUndoRedoManager))]
  [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
  public class UndoRedoManager : IUndoRedoManager
  {
    private readonly DiagramStateProvider StateProvider = new DiagramStateProvider();

    private readonly Dictionary<string, UndoRedoStack> UndoStacks = new Dictionary<string, UndoRedoStack>();

    private readonly Dictionary<string, UndoRedoStack> RedoStacks = new Dictionary<string, UndoRedoStack>();

    public event EventHandler UndoStateSaved;

    public event EventHandler Undone;

    public event EventHandler Redone;

    /// <summary>
    /// The host is resolved on every access, so two reads can return different stacks if the active
    /// host changes in between; a stack is created with the argument 50 the first time a host id is
    /// seen.
    /// </summary>
    private UndoRedoStack UndoStack
    {
      get
      {
        var host = SequenceHostHelper.Resolve().GetHost();
        var key = host.Id.ToString();
        if (this.UndoStacks.ContainsKey(key))
          return this.UndoStacks[key];
        var undoRedoStack = new UndoRedoStack(50);
        this.UndoStacks.Add(key, undoRedoStack);
        return undoRedoStack;
      }
    }

    /// <summary>
    /// Kept in a separate dictionary, so a host can have an undo stack without a redo stack.
    /// </summary>
    private UndoRedoStack RedoStack
    {
      get
      {
        var host = SequenceHostHelper.Resolve().GetHost();
        var key = host.Id.ToString();
        if (this.RedoStacks.ContainsKey(key))
          return this.RedoStacks[key];
        var undoRedoStack = new UndoRedoStack(50);
        this.RedoStacks.Add(key, undoRedoStack);
        return undoRedoStack;
      }
    }

    /// <summary>
    /// When ItemsSource is set, only an ObservableCollection&lt;SequenceStateElement&gt; is
    /// refilled and the snapshot's connections are not added. Otherwise Items receives the states
    /// first and the connections after them. In both branches the first state is selected and the
    /// base program state is linked back to the host.
    /// </summary>
    private void UndoStateFromStack(UndoRedoStackItem lastStackItem, SequenceHost host)
    {
      this.StateProvider.RestoreFromState(lastStackItem.SequenceHostState, out var loadedStates,
        out var activeState, host.ConnectionFactory, out var connections);
      if (host.ItemsSource != null)
      {
        if (host.ItemsSource is ObservableCollection<SequenceStateElement> states)
        {
          states.Clear();
          foreach (var stateExtractable in loadedStates)
            states.Add(stateExtractable as SequenceStateElement);
          if (states.Count > 0)
            host.SelectSequenceState(states.First());
          host.BaseProgramSequenceState = activeState as SequenceStateElement;
          if (host.BaseProgramSequenceState != null)
            host.BaseProgramSequenceState.SequenceHost = host;
        }
      }
      else
      {
        host.Items.Clear();
        foreach (var stateExtractable in loadedStates)
          host.Items.Add(stateExtractable);
        if (host.Items.Count > 0)
          host.SelectSequenceState(host.Items.OfType<SequenceStateElement>().First());
        host.BaseProgramSequenceState = activeState as SequenceStateElement;
        if (host.BaseProgramSequenceState != null)
          host.BaseProgramSequenceState.SequenceHost = host;
        connections.ForEach(x => host.Items.Add(x));
      }
      // Runs after either branch, so output parent links are rebuilt from the freshly loaded state
      // objects.
      SequenceHost.UpdateParentStateForStOutputs(host.GetSequenceStates().ToList());
    }

    public int PeekSequenceStateOrderFromUndoStack()
    {
      // Returns -1 when empty; undo exposes the selected order, while redo exposes the next order.
      return this.UndoStack.Count != 0 ? this.UndoStack.Peek().SelectedSequenceStateOrder : -1;
    }

    public void RedoState()
    {
      // The wait cursor is also cleared on the empty early return.
      Mouse.OverrideCursor = Cursors.Wait;
      if (this.RedoStack.Count == 0)
      {
        Mouse.OverrideCursor = null;
        return;
      }
      var host = (SequenceHost) SequenceHostHelper.Resolve().GetHost();
      var redoStackItem = this.RedoStack.Pop();
      // The current state is captured before the restore, so this redo can itself be undone,
      // carrying over the item's name and orders.
      var sequenceHostState = this.StateProvider.GetSequenceHostState(host);
      this.UndoStack.Push(sequenceHostState, redoStackItem.ItemName, redoStackItem.SelectedSequenceStateOrder,
        redoStackItem.NextSequenceStateOrder);
      this.UndoStateFromStack(redoStackItem, host);
      this.Redone?.Invoke(this, EventArgs.Empty);
      Mouse.OverrideCursor = null;
    }

    public int PeekSequenceStateOrderFromRedoStack()
    {
      return this.RedoStack.Count != 0 ? this.RedoStack.Peek().NextSequenceStateOrder : -1;
    }

    public void SaveStateToUndoStack(string stackItemName, int prevSequenceState = -1, int nextSequenceState = -1)
    {
      var host = (SequenceHost) SequenceHostHelper.Resolve().GetHost();
      if (host == null)
        return;
      var sequenceHostState = this.StateProvider.GetSequenceHostState(host);
      // Any new change discards the redo history, because it no longer follows from the saved
      // state.
      this.ClearRedoStack();
      // For example, ("Move", 2) stores orders 2 and -1. With both left at -1, the active state's
      // order, say 3, is stored as both.
      if (prevSequenceState != -1 || nextSequenceState != -1)
      {
        this.UndoStack.Push(sequenceHostState, stackItemName, prevSequenceState, nextSequenceState);
      }
      else
      {
        var activeStateOrder = SequenceHost.GetOrderOfActiveSequenceState(host);
        this.UndoStack.Push(sequenceHostState, stackItemName, activeStateOrder, activeStateOrder);
      }
      this.UndoStateSaved?.Invoke(this, EventArgs.Empty);
    }

    public void ClearRedoStack()
    {
      this.RedoStack.Clear();
    }

    public void ClearUndoRedoStacks()
    {
      this.UndoStack.Clear();
      this.RedoStack.Clear();
    }

    public void UndoState()
    {
      Mouse.OverrideCursor = Cursors.Wait;
      if (this.UndoStack.Count == 0)
      {
        Mouse.OverrideCursor = null;
        return;
      }
      var host = (SequenceHost) SequenceHostHelper.Resolve().GetHost();
      var undoStackItem = this.UndoStack.Pop();
      // Mirrors RedoState: the snapshot taken here goes to the redo stack before the popped state
      // is applied.
      var sequenceHostState = this.StateProvider.GetSequenceHostState(host);
      this.RedoStack.Push(sequenceHostState, undoStackItem.ItemName, undoStackItem.SelectedSequenceStateOrder,
        undoStackItem.NextSequenceStateOrder);
      this.UndoStateFromStack(undoStackItem, host);
      this.Undone?.Invoke(this, EventArgs.Empty);
      Mouse.OverrideCursor = null;
    }

    public int GetUndoStackCount()
    {
      return this.UndoStack.Count;
    }

    public int GetRedoStackCount()
    {
      return this.RedoStack.Count;
    }
  }
}
