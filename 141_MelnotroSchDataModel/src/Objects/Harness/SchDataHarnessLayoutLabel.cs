/*
 * Holds a harness layout label: text color, alignment and a first-line-only flag on top of the
 * base label, plus a designator, a comment parameter and library identity strings. SetDefault
 * fills in the defaults, and CopyFieldsTo pushes the label-specific values to any object
 * implementing the label interface. GetFieldObjects exposes the designator and comment as child
 * field objects, and EncodedText gives a single-property encoded view of the text.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
    public class SchDataHarnessLayoutLabel : SchDataLabel, ISchDataHarnessLayoutLabel
    {
        /// <summary>
        /// Read from resources once, when the class is initialized; SetDefault applies it as the
        /// label text.
        /// </summary>
        public static readonly string DefaultText = Resources.HarnessLayoutLabel;
        public static readonly string DefaultDesignator = "L1";

        /// <summary>
        /// Both can be replaced through SetDesignator and SetComment, and GetFieldObjects yields
        /// whatever is current, including null if one was set to null.
        /// </summary>
        private ISchDataDesignator designator;
        private ISchDataParameter   comment;
        private bool                useLibraryName;
        private TComponentKind      componentKind;

        public bool        DesignatorLocked { get; set; }

        /// <summary>
        /// The getter encodes the current text with EncodeMultiLine, and the setter decodes with
        /// DecodeMultiline before calling SetText, so both forms share the one stored text.
        /// </summary>
        public string EncodedText
        {
            get => DXP.StringUtils.EncodeMultiLine(GetText());
            set => SetText(DXP.StringUtils.DecodeMultiline(value));
        }

        public uint                TextColor { get; set; }
        public THorizontalAlign    Alignment { get; set; }
        public bool                ShowOnlyFirstLine { get; set; }

        private string vaultGUID = string.Empty;
        private string itemGUID = string.Empty;
        private string revisionGUID = string.Empty;
        private string designItemId = string.Empty;
        private string sourceLibraryName = string.Empty;
        private string libraryPath = string.Empty;
        private string libReference = string.Empty;
        private string databaseTableName = string.Empty;

        /// <summary>
        /// Designator and comment start without an owner and with only their names set; unlike the
        /// covering's, the designator gets no default text and the comment is not hidden.
        /// </summary>
        public SchDataHarnessLayoutLabel(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
            designator = new SchDataDesignator(null, TObjectId.eDesignator);
            designator.SetName("Designator");
            comment = new SchDataParameter(null, TObjectId.eComment);
            comment.SetName("Comment");
        }

        /// <summary>
        /// Runs the base defaults first, then sets the label text and colors; the library strings
        /// become "*" and useLibraryName becomes true, the same values the covering uses. The
        /// designator and comment are left untouched.
        /// </summary>
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);

            DesignatorLocked = false;
            SetText(DefaultText);
            TextColor = 16711680u;
            Alignment = THorizontalAlign.eLeftAlign;
            ShowOnlyFirstLine = false;
            SetAreaColor(58879u);

            this.vaultGUID = string.Empty;
            this.itemGUID = string.Empty;
            this.revisionGUID = string.Empty;
            this.designItemId = string.Empty;
            this.sourceLibraryName = "*";
            this.libraryPath = "*";
            this.libReference = "*";
            this.componentKind = TComponentKind.eComponentKind_Standard;
            this.useLibraryName = true;
            this.databaseTableName = string.Empty;
        }

        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);

            // The cast is to the interface, so any ISchDataHarnessLayoutLabel receives these
            // values through its properties and setters; other targets get only the base fields.
            if (!(dataObject is ISchDataHarnessLayoutLabel schLabel))
                return;

            schLabel.DesignatorLocked = DesignatorLocked;
            schLabel.TextColor = TextColor;
            schLabel.Alignment = Alignment;
            schLabel.ShowOnlyFirstLine = ShowOnlyFirstLine;

            schLabel.SetVaultGUID(GetVaultGUID());
            schLabel.SetItemGUID(GetItemGUID());
            schLabel.SetRevisionGUID(GetRevisionGUID());
            schLabel.SetDesignItemId(GetDesignItemId());
            schLabel.SetSourceLibraryName(GetSourceLibraryName());
            schLabel.SetLibraryPath(GetLibraryPath());
            schLabel.SetLibReference(GetLibReference());
            schLabel.SetUseLibraryName(GetUseLibraryName());
            schLabel.SetDatabaseTableName(GetDatabaseTableName());
            schLabel.SetComponentKind(GetComponentKind());
        }

        public ISchDataDesignator GetDesignator()
        {
            return designator;
        }

        public void SetDesignator(ISchDataDesignator newDesignator)
        {
            designator = newDesignator;
        }

        public ISchDataParameter GetComment()
        {
            return comment;
        }

        public void SetComment(ISchDataParameter value)
        {
            comment = value;
        }

        /// <summary>
        /// Designator and comment come after the base's field objects, so code walking the field
        /// objects reaches both.
        /// </summary>
        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (var value in base.GetFieldObjects())
            {
                yield return value;
            }

            yield return designator;
            yield return comment;
        }

        /// <summary>
        /// Flags this label's own font id for saving before the base class does its own marking.
        /// </summary>
        public override void MarkFontEntryInFontTable()
        {
            SchDataFontManager.Instance.SetSaveFlag(GetFontID());
            base.MarkFontEntryInFontTable();
        }

        /// <summary>
        /// Component kind and the library fields below are plain stored values with no checks; in
        /// this class, SetDefault and CopyFieldsTo are the only code that sets them in bulk.
        /// </summary>
        public TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(TComponentKind value)
        {
            componentKind = value;
        }

        public string GetVaultGUID()
        {
            return vaultGUID;
        }

        public void SetVaultGUID(string value)
        {
            vaultGUID = value;
        }

        public string GetItemGUID()
        {
            return itemGUID;
        }

        public void SetItemGUID(string value)
        {
            itemGUID = value;
        }

        public string GetRevisionGUID()
        {
            return revisionGUID;
        }

        public void SetRevisionGUID(string value)
        {
            revisionGUID = value;
        }

        public string GetDesignItemId()
        {
            return designItemId;
        }

        public void SetDesignItemId(string value)
        {
            designItemId = value;
        }

        public string GetSourceLibraryName()
        {
            return sourceLibraryName;
        }

        public void SetSourceLibraryName(string value)
        {
            sourceLibraryName = value;
        }

        public string GetLibraryPath()
        {
            return libraryPath;
        }

        public void SetLibraryPath(string value)
        {
            libraryPath = value;
        }

        public string GetLibReference()
        {
            return libReference;
        }

        public void SetLibReference(string value)
        {
            libReference = value;
        }

        public bool GetUseLibraryName()
        {
            return useLibraryName;
        }

        public void SetUseLibraryName(bool value)
        {
            useLibraryName = value;
        }

        public string GetDatabaseTableName()
        {
            return databaseTableName;
        }

        public void SetDatabaseTableName(string value)
        {
            databaseTableName = value;
        }
    }
}
