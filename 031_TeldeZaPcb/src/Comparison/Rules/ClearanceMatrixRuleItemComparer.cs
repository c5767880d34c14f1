/*
 * Compares clearance matrix cells as PCB objects, identified by the scope-and-layer Handle of each
 * ClearanceMatrixRuleItem. RegisterProperties adds three properties on top of the base ones: the
 * rule's default gap, every matrix cell that differs from that gap, and the raw constraint data.
 * One GetClearanceAsString pass builds the cell list in two forms, a JSON list of converted names
 * and sizes and a compact text list. GetMetadata serializes the cell's scopes and layer so the
 * result can be located later.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Comparison.Rules;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_PCB;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class ClearanceMatrixRuleItemComparer<TObj> : PcbObjectComparer<TObj> where TObj : ClearanceMatrixRuleItem
    {
        public ClearanceMatrixRuleItemComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetDisplayText(TObj obj)
        {
            return "Matrix Rule \"" + GetName(obj) + "\"";
        }

        protected override string GetName(TObj obj)
        {
            return obj.Name;
        }

        protected override string GetHandle(TObj obj)
        {
            return obj.Handle;
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleClearanceMatrixItem";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The gap is compared with the parent's size comparer, so gaps that differ by less
            // than the length-unit tolerance count as equal.
            RegisterProperty<int>("DefaultClearance", obj => obj.Rule.GetState_Gap(), Parent.SizeComparer, Parent.SizeConverter, obj => obj.Rule.GetState_Gap().GetSizeStrFromCoord());
            // The compared value is the JSON form and the display value is the compact text. The
            // final lambda is true when no cell differs from the default gap, judged on the
            // compact form, which does not drop the ids that SkipClearanceId flags.
            RegisterProperty<string>("Clearance", obj => GetClearanceAsString(obj, true), null, null, obj => GetClearanceAsString(obj, false), null, obj => GetClearanceAsString(obj, false) == null);
            // The 'as' cast yields null when the rule does not implement IPCB_Rule1, so such rules
            // read as having no constraint data.
            RegisterProperty<string>("ConstraintData", obj => (obj.Rule as IPCB_Rule1)?.GetState_Data(), null, null, null, null, obj => (obj.Rule as IPCB_Rule1)?.GetState_Data() == null);
        }

        protected override string GetMetadata(TObj obj1, TObj obj2)
        {
            // Takes obj2 first and falls back to obj1, so a cell present on only one side still
            // gets metadata; null comes back only when both are null.
            var matrixItem = obj2;
            if (matrixItem == null)
            {
                matrixItem = obj1;
            }

            if (matrixItem == null)
            {
                return null;
            }

            var meta = new ClearanceMatrixRuleItemMetadata
            {
                Scope1 = matrixItem.Scope1,
                Scope2 = matrixItem.Scope2,
                LayerKey = new ClearanceLayerKey(matrixItem.LayerKey.LayerType, matrixItem.LayerKey.Layer.ID)
            };
            return JsonConvert.SerializeObject(meta);
        }

        private string GetClearanceAsString(TObj obj, bool userRepresentation)
        {
            return GetClearanceAsString(obj.Rule.GetState_Gap(), (objId1, objId2) => obj.Rule.GetClearance(objId1, objId2), userRepresentation);
        }

        /// <summary>
        /// Walks the upper triangle of the id-by-id matrix, diagonal included, so each unordered
        /// pair is read once. With three ids a, b and c the callback runs six times: aa, ab, ac,
        /// bb, bc, cc. Only cells whose clearance differs from defaultClearance are recorded. The
        /// result is null when none differ, so an all-default matrix gives no value.
        /// </summary>
        private string GetClearanceAsString(int defaultClearance, System.Func<TObjectClearanceId, TObjectClearanceId, int> clearanceCallback, bool userRepresentation)
        {
            var infos = new List<ClearancePropertyMetadata>();
            var cellTexts = new List<string>();

            var idsResult = CommonHelper.GetEnumMembers<TObjectClearanceId>().Select(m => (int)m).ToArray();
            for (var i = 0; i < idsResult.Length; i++)
            {
                var id1 = (TObjectClearanceId)((byte)idsResult[i]);
                // Starting j at i avoids reading the mirrored pair (b, a) after (a, b).
                for (var j = i; j < idsResult.Length; j++)
                {
                    var id2 = (TObjectClearanceId)((byte)idsResult[j]);
                    var clearance = clearanceCallback(id1, id2);

                    if (clearance != defaultClearance)
                    {
                        if (userRepresentation)
                        {
                            // Skip pointless ones in user representation
                            if (id1.SkipClearanceId() || id2.SkipClearanceId())
                            {
                                continue;
                            }

                            var propMeta = new ClearancePropertyMetadata
                            {
                                Property = Parent.PcbClearanceMatrixObjectClearanceIdConverter.ToString(id1, Context) + " / " + Parent.PcbClearanceMatrixObjectClearanceIdConverter.ToString(id2, Context),
                                Clearance = Parent.SizeConverter.ToString(clearance, Context),
                                DefaultClearance = Parent.SizeConverter.ToString(defaultClearance, Context)
                            };
                            infos.Add(propMeta);
                        }
                        else
                        {
                            // Raw enum names and the coordinate size string keep this form
                            // independent of the context's converters.
                            cellTexts.Add($"{id1}-{id2}={clearance.GetSizeStrFromCoord()}");
                        }
                    }
                }
            }

            if (userRepresentation)
            {
                if (!infos.Any())
                {
                    return null;
                }

                // The user form is a JSON array of property, clearance and default-clearance
                // entries.
                return JsonConvert.SerializeObject(infos);
            }
            else
            {
                if (!cellTexts.Any())
                {
                    return null;
                }

                return string.Join(", ", cellTexts);
            }
        }
    }
}
