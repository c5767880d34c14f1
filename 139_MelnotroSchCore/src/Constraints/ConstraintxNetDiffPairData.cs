/*
 * Holds a differential pair's settings for xNets: a packed scope string, a name prefix, the
 * negative and positive net suffixes, and a list of xNet names. These are copied one to one to and
 * from Dto.ConstraintxNetDiffPairData. The copy constructor, ImportFromDto and ExportToDto each
 * take a fresh list with ToList. None of these paths leaves two objects sharing one list, so
 * editing a clone's or a DTO's list leaves the source unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintxNetDiffPairData : IConstraintxNetDiffPairData
    {
        public string PackedScope { get; set; }

        public string DiffPairPrefix { get; set; }

        public string NegativeNetSuffix { get; set; }

        public string PositiveNetSuffix { get; set; }

        public List<string> XNets { get; set; }

        public ConstraintxNetDiffPairData()
        {
            PackedScope = string.Empty;
            DiffPairPrefix = string.Empty;
            NegativeNetSuffix = string.Empty;
            PositiveNetSuffix = string.Empty;
            XNets = new List<string>();
        }

        private ConstraintxNetDiffPairData(ConstraintxNetDiffPairData xNetDiffPairData)
        {
            PackedScope = xNetDiffPairData.PackedScope;
            DiffPairPrefix = xNetDiffPairData.DiffPairPrefix;
            NegativeNetSuffix = xNetDiffPairData.NegativeNetSuffix;
            PositiveNetSuffix = xNetDiffPairData.PositiveNetSuffix;
            XNets = xNetDiffPairData.XNets.ToList();
        }

        public static ConstraintxNetDiffPairData CreateFromDto(Dto.ConstraintxNetDiffPairData instance)
        {
            ConstraintxNetDiffPairData result = new ConstraintxNetDiffPairData();
            result.ImportFromDto(instance);
            return result;
        }

        public virtual ConstraintxNetDiffPairData Clone()
        {
            return new ConstraintxNetDiffPairData(this);
        }
        
        public Dto.ConstraintxNetDiffPairData CreateDtoInstance()
        {
            var result = new Dto.ConstraintxNetDiffPairData();
            ExportToDto(result);
            return result;
        }

        private void ImportFromDto(Dto.ConstraintxNetDiffPairData instance)
        {
            // Strings are copied as they are, so a null in the DTO stays null here, unlike the
            // empty strings of a fresh instance.
            PackedScope = instance.PackedScope;
            DiffPairPrefix = instance.DiffPairPrefix;
            NegativeNetSuffix = instance.NegativeNetSuffix;
            PositiveNetSuffix = instance.PositiveNetSuffix;
            // The DTO's XNets must not be null, because ToList throws ArgumentNullException on a
            // null source.
            XNets = instance.XNets.ToList();
        }

        private void ExportToDto(Dto.ConstraintxNetDiffPairData instance)
        {
            instance.PackedScope = PackedScope;
            instance.DiffPairPrefix = DiffPairPrefix;
            instance.NegativeNetSuffix = NegativeNetSuffix;
            instance.PositiveNetSuffix = PositiveNetSuffix;
            instance.XNets = XNets.ToList();
        }
    }
}
