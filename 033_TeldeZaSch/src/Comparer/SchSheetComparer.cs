/*
 * Registers a schematic sheet's release vault, item and revision GUIDs as compared properties, on
 * top of the document-level properties the base comparer registers.
 */
using System;
using Rt_Schematic;

using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchSheetComparer : SchDocumentComparer<ISch_Sheet>
    {
        public SchSheetComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Each getter reads one GUID string straight from the sheet's state.
            RegisterProperty<string>("VaultGUID", (obj) => obj.GetState_ReleaseVaultGUID());
            RegisterProperty<string>("ItemGUID", (obj) => obj.GetState_ReleaseItemGUID());
            RegisterProperty<string>("RevisionGUID", (obj) => obj.GetState_ItemRevisionGUID());
        }
    }
}
