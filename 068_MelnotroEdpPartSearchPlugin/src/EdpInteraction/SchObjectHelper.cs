/*
 * Reads and writes supplier links stored as numbered parameter pairs on a schematic component.
 * Extraction collects supplier and part-number descriptors from the component's first-level
 * parameters and resolves them to manufacturer parts with a single batch search. An update deletes
 * the existing numbered pairs, then writes one new pair for each supplier link of the new parts,
 * numbering from zero. Parameter names come from SupplierConstants, and every lookup ignores case.
 */
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Rt_Schematic;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    static class SchObjectHelper
    {
        static IDxpHelper DxpHelper => ServiceFactory.Instance.GetDxpHelper();

        public static List<ManufacturerPart> ExtractManufacturerPartsFromSchContainer(ISch_BasicContainer schComponent)
        {
            // Collected once up front; every later lookup scans this list.
            var allParameters = GetAllParameters(schComponent).ToList();

            var spnDescriptors = new List<SupplierPartDescriptor>();
            // A dedicated part-number parameter is checked first and mapped to a fixed supplier
            // name before the numbered pairs are read.
            var digiKeyPn = FindByName(allParameters, "DigiKeyPartNumber");
            if (digiKeyPn != null)
            {
                var digiKeyPartNumber = digiKeyPn.GetState_Text();
                AddSpnDescriptor(spnDescriptors, "DigiKey", digiKeyPartNumber);
            }

            // Numbered pairs are read from index 0 upward, and the scan stops at the first index
            // with no supplier parameter, so pairs 0, 1 and 3 yield only 0 and 1; a supplier
            // without a matching part-number parameter is skipped.
            int suppIndex = 0;
            var supplierParam = FindByName(allParameters, SupplierConstants.GetSupplierParamName(suppIndex));
            while (supplierParam != null)
            {
                digiKeyPn = FindByName(allParameters, SupplierConstants.GetSupplierPartNumberParamName(suppIndex));
                if (digiKeyPn != null)
                {
                    var supplierValue = supplierParam.GetState_Text();
                    var digiKeyPartNumber = digiKeyPn.GetState_Text();
                    AddSpnDescriptor(spnDescriptors, supplierValue, digiKeyPartNumber);
                }

                suppIndex++;
                supplierParam = FindByName(allParameters, SupplierConstants.GetSupplierParamName(suppIndex));
            }

            // May return null when the batch search times out, and throws when the search service
            // is unavailable.
            return SupplierLinksManagerHelper.BatchPartSearchBySpnList(spnDescriptors);
        }

        public static void UpdateSchObject(ISupplierLinksOwner component, IList<ManufacturerPart> oldLinks, IList<ManufacturerPart> newLinks)
        {
            // Owners that are not schematic containers are left unchanged.
            if (!(component is ISch_BasicContainer schComponent)) return;
            // The snapshot is taken before removal, so the lookups below still find parameters
            // that were already removed; the loop ends at the first missing index.
            var allParameters = GetAllParameters(schComponent).ToList();

            // remove old
            int suppIndex = 0;
            var param = FindByName(allParameters, SupplierConstants.GetSupplierParamName(suppIndex));
            while (param != null)
            {
                component.Remove_Parameter(param);
                var digiKeyPn = FindByName(allParameters, SupplierConstants.GetSupplierPartNumberParamName(suppIndex));
                if (digiKeyPn != null)
                {
                    component.Remove_Parameter(digiKeyPn);
                }

                suppIndex++;
                param = FindByName(allParameters, SupplierConstants.GetSupplierParamName(suppIndex));
            }

            // add new
            suppIndex = 0;
            foreach (var manufacturerPart in newLinks)
            {
                foreach (var supplierLink in manufacturerPart.SupplierLinks)
                {
                    param = component.AddSchParameter();
                    // Visibility follows the import-parameter preferences; a name without
                    // preferences makes the parameter hidden.
                    param.SetState_IsHidden(!DxpHelper.GetParamIsVisible("Supplier"));
                    param.SetState_ParamType(TParameterType.eParameterType_String);
                    param.SetState_Name(SupplierConstants.GetSupplierParamName(suppIndex));
                    param.SetState_Text(supplierLink.SupplierName);
                    param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_NameAndValue);
                    // Only visible parameters are redrawn.
                    if (!param.GetState_IsHidden())
                    {
                        param.GraphicallyInvalidate();
                    }

                    param = component.AddSchParameter();
                    param.SetState_IsHidden(!DxpHelper.GetParamIsVisible("Supplier Part Number"));
                    param.SetState_ParamType(TParameterType.eParameterType_String);
                    param.SetState_Name(SupplierConstants.GetSupplierPartNumberParamName(suppIndex));
                    param.SetState_Text(supplierLink.SupplierPartNumber);
                    param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameter_ReadOnlyState_NameAndValue);
                    if (!param.GetState_IsHidden())
                    {
                        param.GraphicallyInvalidate();
                    }

                    suppIndex++;
                }
            }
        }

        private static void AddSpnDescriptor(IList<SupplierPartDescriptor> descriptors, string supplier, string partNumber)
        {
            // A missing value shows a warning and drops only that link, so the remaining pairs are
            // still collected.
            if (string.IsNullOrEmpty(supplier) || string.IsNullOrEmpty(partNumber))
            {
                MessageBox.ShowWarning("Could not add supplier link. Supplier Part Number does not exist.", "Warning");
                return;
            }
            // The supplier name is normalized by SupplierConstants before it is stored in the
            // descriptor.
            descriptors.Add(new SupplierPartDescriptor(SupplierConstants.PrepareSupplierName(supplier), partNumber));
        }

        private static IEnumerable<ISch_Parameter> GetAllParameters(ISch_BasicContainer obj)
        {
            // Iterates only the container's direct parameter children, not nested objects.
            var iterator = obj.SchIterator_Create();
            var objectSet = new TObjectSet(new TObjectId[] { TObjectId.eParameter });
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
            iterator.AddFilter_ObjectSet(ref objectSet);

            var item = iterator.FirstSchObject() as ISch_Parameter;
            while (item != null)
            {
                yield return item;
                item = iterator.NextSchObject() as ISch_Parameter;
            }

            // The iterator is destroyed only after the last item has been yielded; both callers
            // materialize with ToList, so enumeration runs to the end and reaches this line.
            obj.SchIterator_Destroy(ref iterator);
        }

        private static ISch_Parameter FindByName(IEnumerable<ISch_Parameter> list, string name)
        {
            // Returns the first parameter whose name matches under invariant-culture
            // case-insensitive comparison, or null.
            return list.FirstOrDefault(item => item.GetState_Name().Equals(name, System.StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
