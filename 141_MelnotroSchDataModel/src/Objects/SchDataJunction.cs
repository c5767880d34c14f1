/*
 * Holds a junction's size and locked flag on top of the shared graphical-object data. CopyFieldsTo
 * passes both to another junction, and SetDefault starts a junction locked, at size 0, with the
 * junction color from the color preferences.
 */
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataJunction : SchDataGraphicalObject, ISchDataJunction
    {
        private bool locked;
        private TSize size;

        public SchDataJunction(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            // This color holds only until SetDefault, which replaces it with the preference color.
            SetColor(128);
        }

        public bool GetLocked()
        {
            return locked;
        }

        public TSize GetSize()
        {
            return size;
        }

        public void SetLocked(bool argValue)
        {
            locked = argValue;
        }

        public void SetSize(TSize argValue)
        {
            size = argValue;
        }

        public override void UpdateOwner(RT_SchDataModel.ISchDataObjectList argList)
        {
            // Only a locked junction passes the owner update on to the base class; an unlocked one
            // skips it entirely.
            if (locked)
            {
                base.UpdateOwner(argList);
            }
        }

        public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            // Base fields are copied for any target; size and lock only when the target is also an
            // ISchDataJunction.
            if (!(argDataObject is ISchDataJunction dataJunction))
            {
                return;
            }

            dataJunction.SetSize(size);
            dataJunction.SetLocked(locked);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            size = 0;
            locked = true;
            SetColor(Melnotro.Sch.DataModel.Preferences.SchDataColorPreferences.Instance.GetJunction());
        }
    }
}
