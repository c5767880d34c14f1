/*
 * Copies a harness wire's library link and colour names from another harness wire, and saves and
 * restores the wire's properties around an interactive placement. SynchronizeFromPartialWire first
 * calls SetPart, which records the current design item id, writes the new link fields and reloads
 * from the library quietly when the id changed. Only then does it sync the data object and copy
 * the four colour-name labels. BeforePlacing raises the placing flag and snapshots colours, link
 * fields and parameters into a WireProperties record. AfterPlacing writes that snapshot back
 * unless placement was cancelled, then clears both the flag and the snapshot.
 */
using Melnotro.Dxp.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Library;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;
using RT_SchDataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public partial class SchHarnessWire
    {
        /// <inheritdoc />
        public bool SynchronizeFromPartialWire(ISchDataHarnessWire baseDataObject, Dictionary<string, string> mergedParameters)
        {
            // SetPart runs before the data-object sync, so any library reload it triggers happens
            // first and the later steps act on the updated wire.
            SetPart(
                baseDataObject.GetDesignItemId(),
                baseDataObject.GetVaultGUID(),
                baseDataObject.GetItemGUID(),
                baseDataObject.GetRevisionGUID(),
                baseDataObject.GetSourceLibraryName()
            );
            bool result = DataObject.SynchronizeFromPartialWire(baseDataObject, mergedParameters);
            // A missing parameter, or one that is not a label, gives an empty string.
            string primaryColor = (baseDataObject.GetParameterByName("Color") as ISchDataLabel)?.GetText() ?? string.Empty;
            string secondaryColor = (baseDataObject.GetParameterByName("Secondary Color") as ISchDataLabel)?.GetText() ?? string.Empty;
            string tertiaryColor = (baseDataObject.GetParameterByName("Tertiary Color") as ISchDataLabel)?.GetText() ?? string.Empty;
            string borderColor = (baseDataObject.GetParameterByName("Border") as ISchDataLabel)?.GetText() ?? string.Empty;

            // An empty name makes SetColorParameter remove that colour parameter from this wire
            // rather than store a blank value.
            SetState_PrimaryColorName(primaryColor);
            SetState_SecondaryColorName(secondaryColor);
            SetState_TertiaryColorName(tertiaryColor);
            SetState_BorderColorName(borderColor);

            // The result comes only from the data-object sync; the link update and colour copying
            // do not affect it.
            return result;
        }

        /// <inheritdoc />
        public void SetPart(string designItemId, string vaultGuid, string itemGuid, string revisionGuid,
            string sourceLibraryName)
        {
            // This saves the current design item id into saveDesignItemId before it is
            // overwritten, so UpdateFromLibraryIfNecessary can compare the old and new ids.
            PreProcess_Import_FromUser();
            DataObject.SetDesignItemId(designItemId);
            DataObject.SetVaultGUID(vaultGuid);
            DataObject.SetItemGUID(itemGuid);
            DataObject.SetRevisionGUID(revisionGuid);
            DataObject.SetSourceLibraryName(sourceLibraryName);
            // quiet is true, so a failed or mismatched library lookup adds no warning message. For
            // example, an old id W-1 and a new id W-2 on a wire placed on a sheet trigger a
            // reload.
            UpdateFromLibraryIfNecessary(saveDesignItemId, true);
        }

        /// <inheritdoc />
        protected override bool ShouldRemoveRedundantSegment(int index)
        {
            // Every redundant segment is reported as removable, whatever its index.
            return true;
        }

        /// <summary>
        /// Returns the same netName object that GetState_SchNetName returns, typed for a different
        /// interface.
        /// </summary>
        public ISchParameter GetState_NetName()
        {
            return this.netName;
        }

        public Rt_Schematic.ISch_Parameter GetState_SchNetName()
        {
            return this.netName;
        }

        public override void BeforePlacing()
        {
            base.BeforePlacing();

            // The flag must be set before SaveProperties, because that method returns without
            // saving while placing is false.
            placing = true;
            SaveProperties();
        }

        public override void AfterPlacing(bool cancelled)
        {
            base.AfterPlacing(cancelled);

            // A cancelled placement keeps whatever state the wire has now. Either way the snapshot
            // is discarded below.
            if (!cancelled)
            {
                RestoreProperties();
            }
            
            placing = false;
            // Clearing the snapshot makes a later RestoreProperties call do nothing.
            backedUpProperties = null;
        }

        public void SaveProperties()
        {
            if (!placing)
            {
                return;
            }

            // Description, Comment and Net are left out here because each is captured separately
            // below and written back through its own object. The colour-name parameters stay in
            // this list.
            WireParameter[] parameters = ((ISchDataObject)DataObject).GetObjects<ISchParameter>(default(TLookupDepth), TObjectId.eParameter)
                .Where(p => p.GetState_Name() is not ("Description" or "Comment" or "Net"))
                .Select(schParameter =>
                    new WireParameter(
                        schParameter.GetState_Name(),
                        schParameter.GetState_Text(),
                        schParameter.GetState_IsHidden(),
                        schParameter.GetState_ReadOnlyState()))
                .ToArray();
            // The Description, Comment and net-name objects are used without a null check.
            ISchParameter schDescription = GetState_Description();
            WireParameter Description = new(
                schDescription.GetState_Name(),
                schDescription.GetState_Text(),
                schDescription.GetState_IsHidden(),
                schDescription.GetState_ReadOnlyState()
            );
            ISchParameter schComment = GetState_Comment();
            WireParameter Comment = new(
                schComment.GetState_Name(),
                schComment.GetState_Text(),
                schComment.GetState_IsHidden(),
                schComment.GetState_ReadOnlyState()
            );
            ISchParameter schNetName = GetState_NetName();
            WireParameter NetName = new(
                schNetName.GetState_Name(),
                schNetName.GetState_Text(),
                schNetName.GetState_IsHidden(),
                schNetName.GetState_ReadOnlyState()
            );
            // Only the numeric colours are stored as fields. The colour names travel as ordinary
            // parameters in the array.
            backedUpProperties = new(
                this.GetState_Color(),
                this.GetState_SecondaryColor(),
                this.GetState_TertiaryColor(),
                this.GetState_BorderColor(),
                Description,
                Comment,
                NetName,
                parameters,
                this.GetState_DesignItemId(),
                this.GetState_VaultGUID(),
                this.GetState_ItemGUID(),
                this.GetState_RevisionGUID(),
                this.GetState_SourceLibraryName()
            );
        }
        public void RestoreProperties()
        {
            // Does nothing when SaveProperties did not run during placement or the snapshot was
            // already cleared.
            if (backedUpProperties == null)
            {
                return;
            }
            
            SetState_DesignItemId(backedUpProperties.DesignItemId);
            SetState_VaultGUID(backedUpProperties.VaultGuid);
            SetState_ItemGUID(backedUpProperties.ItemGuid);
            SetState_RevisionGUID(backedUpProperties.RevisionGuid);
            SetState_SourceLibraryName(backedUpProperties.SourceLibraryName);
            // These setters replace uint.MaxValue with a fixed value. Any other saved colour is
            // written back unchanged.
            SetState_Color(backedUpProperties.PrimaryColor);
            SetState_SecondaryColor(backedUpProperties.SecondaryColor);
            SetState_TertiaryColor(backedUpProperties.TertiaryColor);
            SetState_BorderColor(backedUpProperties.BorderColor);
            // Clearing first makes the generic parameters match the snapshot exactly. Each re-add
            // goes through the Add_Parameter override, which can move a minor colour parameter
            // behind its major one.
            RemoveAllParameters();
            foreach (WireParameter parameter in backedUpProperties.Parameters)
            {
                // Assumes Add_Parameter returns a parameter. Visibility and read-only state are
                // copied onto it afterwards.
                this.Add_Parameter(parameter.Name, parameter.Value, out ISch_Parameter schParameter);
                schParameter.SetState_IsHidden(parameter.IsHidden);
                schParameter.SetState_ReadOnlyState(parameter.ReadOnlyState);
            }
            // Comment, net name and description are restored in place on their existing objects,
            // not re-added.
            ISch_Parameter schComment = GetState_SchComment();
            schComment.SetState_Text(backedUpProperties.Comment.Value);
            schComment.SetState_IsHidden(backedUpProperties.Comment.IsHidden);
            schComment.SetState_ReadOnlyState(backedUpProperties.Comment.ReadOnlyState);
            ISch_Parameter schNetName = GetState_SchNetName();
            schNetName.SetState_Text(backedUpProperties.NetName.Value);
            schNetName.SetState_IsHidden(backedUpProperties.NetName.IsHidden);
            schNetName.SetState_ReadOnlyState(backedUpProperties.NetName.ReadOnlyState);
            ISch_Parameter schDescription = GetState_SchDescription();
            schDescription.SetState_Text(backedUpProperties.Description.Value);
            schDescription.SetState_IsHidden(backedUpProperties.Description.IsHidden);
            schDescription.SetState_ReadOnlyState(backedUpProperties.Description.ReadOnlyState);
        }
        
        /// <summary>
        /// Value copy of one parameter's name, text, visibility and read-only state, taken while
        /// placing.
        /// </summary>
        private record WireParameter(
            string Name,
            string Value,
            bool IsHidden,
            TParameter_ReadOnlyState ReadOnlyState
            );
        /// <summary>
        /// Full placement snapshot, written only by SaveProperties and read only by
        /// RestoreProperties.
        /// </summary>
        private record WireProperties(
            uint PrimaryColor,
            uint SecondaryColor,
            uint TertiaryColor,
            uint BorderColor,
            WireParameter Description,
            WireParameter Comment,
            WireParameter NetName,
            WireParameter[] Parameters,
            string DesignItemId,
            string VaultGuid,
            string ItemGuid,
            string RevisionGuid,
            string SourceLibraryName
        );
    }
}
