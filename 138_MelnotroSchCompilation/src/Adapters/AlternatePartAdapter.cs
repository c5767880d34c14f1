/*
 * Wraps an alternate part's info as a part adapter and passes null for the base constructor's last
 * two arguments. It exposes that info typed as AlternatePartInfo for the schematic handle and
 * variation ID overrides.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using System;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class AlternatePartAdapter : PartAdapter
    {
        public AlternatePartAdapter(Layer3Id id, AlternatePartInfo partInfo, Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> ownerDocumentProvider) : base(id, partInfo, ownerDocumentProvider, null, null)
        {
        }

        public new AlternatePartInfo PartInfo
        {
            get
            {
                return base.PartInfo as AlternatePartInfo;
            }
        }

        #region IDesignObject_Schematic methods

        public override string DM_SchHandle()
        {
            // The unique ID appears on both sides of a backslash, so a part with ID "A1" gives the
            // handle "A1\A1".
            return $"{PartInfo.UniqueId}\\{PartInfo.UniqueId}";
        }

        public override string DM_VariationUniqueID()
        {
            return PartInfo.Variation.UniqueId;
        }

        #endregion
    }
}
