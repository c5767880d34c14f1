/*
 * Wraps a sheet file name data object as complex text owned by a sheet symbol. It also tracks
 * whether the file name may be edited, where a copy placed under a reuse sheet symbol becomes
 * read-only. A freshly created object (not built from a data object) gets the "File Name"
 * placeholder text and is moved onto its sheet symbol's location. Its text can hold several
 * document names separated by semicolons, which are split onto separate lines.
 */
#region

using System;
using Melnotro.Edp.Classes;
using RT_SchDataModel;
using SCHInterfaces;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Compare;
using Melnotro.Sch.DataModel.EngineObjects.Implementations;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Views;
using static Rt_Schematic.Consts;
using Basic;
using Melnotro.Edp.Classes.StringParameters;

#endregion

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchSheetFileName : SchComplexText, ISheetFileName, ISch_SheetFileName
    {
        /// <summary>
        /// When set, the file name is reported as read-only through GetState_IsFileNameReadOnly.
        /// SetFileNameReadOnly can change it, and copying also resets it.
        /// </summary>
        protected bool IsFileNameReadOnly;

        protected SchSheetFileName(SchDataSheetFileName dataObject)
            : base(dataObject)
        {
        }

        public static SchSheetFileName Create(SchDataSheetFileName dataObject)
        {
            SchSheetFileName sheetFileName = new SchSheetFileName(dataObject);
            sheetFileName.Init();
            return sheetFileName;
        }
        
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataSheetFileName);
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            var instance = container as SchSheetFileName;
            if (instance != null)
            {
                var newOwner = container.Container;
                // A copy that already has an owner is read-only exactly when that owner is a reuse
                // sheet symbol; an ownerless copy inherits the source's flag.
                instance.IsFileNameReadOnly = (newOwner != null) ? newOwner is SchReuseSheetSymbol : IsFileNameReadOnly;
            }
        }
        
        internal void SetFileNameReadOnly(bool isReadOnly)
        {
            IsFileNameReadOnly = isReadOnly;
        }

        public string SplitIntoDocumentNames()
        {
            // Only the outer whitespace is trimmed, so "a; b " becomes "a\r\n b", with the space
            // after the semicolon kept.
            return GetState_Text().Trim().Replace(";", "\r\n");
        }
        
        #region Implementations and overridings

        public override TObjectId GetState_ObjectId() => TObjectId.eSheetFileName;

        public bool GetState_IsFileNameReadOnly()
        {
            return IsFileNameReadOnly;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            // Defaults built from a data object keep the stored text and position; only new
            // objects get the placeholder and placement.
            if (!byDataObject)
            {
                SetState_Text("File Name");

                if (Container as ISchSheetSymbol is ISchSheetSymbol sheetSymbol)
                {
                    // The sheet symbol's field ownership is set up before moving, and the text is
                    // then placed exactly at the symbol's location.
                    sheetSymbol.SetOwnerContainerForFieldObjects();
                    MoveToXY(sheetSymbol.GetState_Location().X, sheetSymbol.GetState_Location().Y);
                }
            }
        }

        protected override bool SetFromParameters(System.Collections.Generic.Dictionary<string, string> parameters)
        {
            bool changed = base.SetFromParameters(parameters);

            // Reads "isHidden" through the getter as well, so the change flag reflects the
            // parameter being applied.
            changed |= parameters.Process("isHidden", SetState_IsHidden, GetState_IsHidden);

            return changed;
        }

        #endregion
    }
}
