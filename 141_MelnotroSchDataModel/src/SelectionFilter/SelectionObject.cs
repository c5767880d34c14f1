/*
 * Holds one category of the selection filter: a fixed id and display name plus a mutable enabled
 * flag that starts true, so every newly registered category allows selection.
 */
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.SelectionFilter
{
    public class SelectionObject : ISch_SelectionObject
    {
        private readonly int selectionObjectId;
        private readonly string name;
        private bool enabled;

        public SelectionObject(int selectionObjectId, string name)
        {
            this.selectionObjectId = selectionObjectId;
            this.name = name;
            enabled = true;
        }

        public int GetState_SelectionObjectId() => selectionObjectId;

        public string GetState_Name() => name;

        public bool GetState_Enabled() => enabled;

        public void SetState_Enabled(bool value)
        {
            enabled = value;
        }
    }
}
