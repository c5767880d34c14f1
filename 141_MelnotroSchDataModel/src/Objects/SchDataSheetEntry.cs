/*
 * Holds a sheet entry's arrow kind, I/O type and arrow style on top of the basic entry. A copy
 * constructor and CopyFieldsTo handle cloning, and SetDefault handles resetting.
 */
using Melnotro.Sch.Interfaces.Enumerations;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataSheetEntry : SchDataBasicEntry, ISchDataSheetEntry
    {
        public SchDataSheetEntry(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {

        }

        public SchDataSheetEntry(SchDataSheetEntry dataSheetEntry) : base(dataSheetEntry)
        {
            // The base copy constructor runs first, so only the three fields declared here need
            // copying.
            arrowKind = dataSheetEntry.arrowKind;
            portIOType = dataSheetEntry.portIOType;
            style = dataSheetEntry.style;
        }

        public TArrowKind GetArrowKind()
        {
            return arrowKind;
        }

        public TPortIO GetIOType()
        {
            return portIOType;
        }

        public TPortArrowStyle GetStyle()
        {
            return style;
        }

        public void SetArrowKind(TArrowKind argValue)
        {
            arrowKind = argValue;
        }

        public void SetIOType(TPortIO argValue)
        {
            portIOType = argValue;
        }

        public void SetStyle(TPortArrowStyle argValue)
        {
            style = argValue;
        }

        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            ISchDataSheetEntry sheetEntry = argDataObject as ISchDataSheetEntry;
            // A target that is not a sheet entry receives only the base fields.
            if (sheetEntry == null) { return; }
            sheetEntry.SetStyle(style);
            sheetEntry.SetIOType(portIOType);
            // Side comes from the base class and is copied here along with the three local fields,
            // so the target matches this entry's side.
            sheetEntry.SetSide(GetSide());
            sheetEntry.SetArrowKind(arrowKind);
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            // Defaults give an input port with a solid, numbered arrow on the left side.
            base.SetDefault(argUnit);
            portIOType = TPortIO.ePortInput;
            style = TPortArrowStyle.eSolidArrow;
            SetSide(TLeftRightSide.eLeftSide);
            arrowKind = TArrowKind.eNumberedArrow;
        }

        private TArrowKind arrowKind;
        private TPortIO portIOType;
        private TPortArrowStyle style;
    }
}
