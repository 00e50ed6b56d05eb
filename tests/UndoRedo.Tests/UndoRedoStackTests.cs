/*
 * Checks UndoRedoStack's ordering, capacity and bounds. Items are pushed with known names and
 * orders, so every result can be traced to a single push. The tests show that the newest item
 * comes out first and that an empty stack gives null.
 */
using Dravevio.NextGenAP.Controls.Io.StateProvider.Entities;
using Dravevio.NextGenAP.Core.UndoRedo;
using Xunit;

namespace UndoRedo.Tests
{
    public class UndoRedoStackTests
    {
        private static UndoRedoStack Filled(int capacity, int count)
        {
            var stack = new UndoRedoStack(capacity);
            for (var i = 0; i < count; i++)
            {
                // Item i gets selected order i and next order i + 1, for example edit 1 gives 1
                // and 2.
                stack.Push(new SequenceHostState(), "edit " + i, i, i + 1);
            }

            return stack;
        }

        [Fact]
        public void PopAndPeekGiveTheNewestFirstAndNullWhenEmpty()
        {
            var stack = Filled(50, 2);

            Assert.Equal("edit 1", stack.Peek().ItemName);
            var item = stack.Pop();
            Assert.Equal(1, item.SelectedSequenceStateOrder);
            Assert.Equal(2, item.NextSequenceStateOrder);
            Assert.Equal("edit 0", stack.Pop().ItemName);
            Assert.Null(stack.Pop());
            Assert.Null(stack.Peek());
        }

        [Fact]
        public void CapacityDropsTheOldestItemAndZeroMeansNoBound()
        {
            // Five pushes into capacity 3 drop edit 0 and edit 1, and ConvertAll lists the rest
            // oldest first.
            var bounded = Filled(3, 5);
            Assert.Equal(new[] { "edit 2", "edit 3", "edit 4" }, bounded.ConvertAll(x => x.ItemName));

            // A capacity of 0 keeps all 60 items.
            Assert.Equal(60, Filled(0, 60).Count);
        }

        [Fact]
        public void GetItemOrNullGivesNullOutsideTheRange()
        {
            var stack = Filled(50, 2);

            Assert.Equal("edit 1", stack.GetItemOrNull(1).ItemName);
            Assert.Null(stack.GetItemOrNull(-1));
            // Index 2 equals the count, so it is just past the last item.
            Assert.Null(stack.GetItemOrNull(2));
        }
    }
}
