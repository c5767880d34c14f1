using System.Collections.Generic;

namespace Melnotro.Infrastructure.UndoRedo
{
    /// <summary>
    /// The changes of one undo step, with the states of the registered state managers before and
    /// after them. Undo takes the changes back last first and restores the states before; Redo does
    /// them again in order and restores the states after.
    /// </summary>
    internal sealed class UndoFrame : IUndoFrame
    {
        private readonly List<IUndoUnit> units = new List<IUndoUnit>();

        public UndoFrame(string name, IReadOnlyDictionary<IStateManager, object> statesBefore)
        {
            Name = name;
            StatesBefore = statesBefore;
        }

        public string Name { get; }

        public IReadOnlyDictionary<IStateManager, object> StatesBefore { get; }

        public IReadOnlyDictionary<IStateManager, object> StatesAfter { get; set; }

        public int UnitCount => units.Count;

        public void Add(IUndoUnit unit) => units.Add(unit);

        /// <summary>Takes back the units from <paramref name="firstUnit"/> on, last first, and drops them.</summary>
        public void RollBackFrom(int firstUnit)
        {
            for (var i = units.Count - 1; i >= firstUnit; i--)
                units[i].Undo();
            units.RemoveRange(firstUnit, units.Count - firstUnit);
        }

        public void Undo()
        {
            for (var i = units.Count - 1; i >= 0; i--)
                units[i].Undo();
            Restore(StatesBefore);
        }

        public void Redo()
        {
            foreach (var unit in units)
                unit.Redo();
            Restore(StatesAfter);
        }

        private static void Restore(IReadOnlyDictionary<IStateManager, object> states)
        {
            if (states == null)
                return;
            foreach (var pair in states)
                pair.Key.RestoreState(pair.Value);
        }
    }
}
