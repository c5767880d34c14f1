/*
 * Holds the data of an entry drawn on a graphical object: its name, harness type, distance from
 * top, side, text color, font ID and text style. The copy constructor duplicates these fields
 * directly, while CopyFieldsTo pushes them through another entry's setters after the base class
 * copies its own part. SetDefault pulls the default font from SchDataFontManager and the text,
 * border and fill colors from SchDataColorPreferences, so both singletons are reached whenever an
 * entry is defaulted.
 */
using NLog;
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataBasicEntry : SchDataGraphicalObject, ISchDataBasicEntry
    {
        public SchDataBasicEntry(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        /// <summary>
        /// The base copy constructor handles inherited state. The string fields here end up
        /// referring to the same string instances as the source entry.
        /// </summary>
        public SchDataBasicEntry(SchDataBasicEntry dataBasicEntry)
            : base(dataBasicEntry)
        {
            this.distanceFromTop = dataBasicEntry.distanceFromTop;
            this.harnessType = dataBasicEntry.harnessType;
            this.name = dataBasicEntry.name;
            this.side = dataBasicEntry.side;
            this.textColor = dataBasicEntry.textColor;
            this.textFontID = dataBasicEntry.textFontID;
            this.textStyle = dataBasicEntry.textStyle;
        }

        public int GetDistanceFromTop()
        {
            return this.distanceFromTop;
        }

        public string GetHarnessType()
        {
            return this.harnessType;
        }

        /// <summary>
        /// A null name, as left before SetDefault or SetName runs, comes back as an empty string.
        /// GetHarnessType returns its field as stored, null included.
        /// </summary>
        public string GetName()
        {
            return this.name ?? string.Empty;
        }

        public TLeftRightSide GetSide()
        {
            return this.side;
        }

        public uint GetTextColor()
        {
            return this.textColor;
        }

        public int GetTextFontID()
        {
            return this.textFontID;
        }

        public TBusTextStyle GetTextStyle()
        {
            return this.textStyle;
        }

        public void SetDistanceFromTop(int argValue)
        {
            this.distanceFromTop = argValue;
        }

        public void SetHarnessType(string argValue)
        {
            this.harnessType = argValue;
        }

        public void SetName(string argValue)
        {
            this.name = argValue;
        }

        public void SetSide(TLeftRightSide argValue)
        {
            this.side = argValue;
        }

        public void SetTextColor(uint argValue)
        {
            this.textColor = argValue;
        }

        public void SetTextFontID(int argValue)
        {
            this.textFontID = argValue;
        }

        public void SetTextStyle(TBusTextStyle argValue)
        {
            this.textStyle = argValue;
        }

        /// <summary>
        /// The entry's own font ID is flagged for saving in the font manager before the base class
        /// marks whatever fonts it uses.
        /// </summary>
        public override void MarkFontEntryInFontTable()
        {
            SchDataFontManager.Instance.SetSaveFlag(this.textFontID);
            base.MarkFontEntryInFontTable();
        }

        /// <summary>
        /// Only targets that implement ISchDataBasicEntry receive the entry values set below; any
        /// other target gets just the base fields.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);

            if (argDataObject is not ISchDataBasicEntry dataObject)
            {
                return;
            }

            dataObject.SetName(this.name);
            dataObject.SetHarnessType(this.harnessType);
            dataObject.SetDistanceFromTop(this.distanceFromTop);
            dataObject.SetTextColor(this.textColor);
            dataObject.SetTextFontID(this.textFontID);
            dataObject.SetTextStyle(this.textStyle);
        }

        /// <summary>
        /// name defaults to the text "0" and harnessType to empty rather than null. SetColor and
        /// SetAreaColor are inherited setters, so the border and fill colors land in base-class
        /// state, not in fields of this class.
        /// </summary>
        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            this.name = "0";
            this.harnessType = string.Empty;
            this.distanceFromTop = 0;
            this.textFontID = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
            this.textStyle = TBusTextStyle.eBusTextStyle_Full;
            this.textColor = SchDataColorPreferences.Instance.GetEntryText();
            this.SetColor(SchDataColorPreferences.Instance.GetEntryBorder());
            this.SetAreaColor(SchDataColorPreferences.Instance.GetEntryFill());
        }

        private int distanceFromTop;

        private string harnessType;

        private string name;

        private TLeftRightSide side;

        private uint textColor;

        private int textFontID;

        private TBusTextStyle textStyle;
    }
}
