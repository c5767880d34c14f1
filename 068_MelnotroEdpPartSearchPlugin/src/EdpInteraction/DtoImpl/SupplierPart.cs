using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts;
using Rt_Schematic;
using Dto = Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>
    /// One supplier's offer of a manufacturer part as the host reads it; added to a schematic
    /// component as the next numbered "Supplier N" / "Supplier Part Number N" pair, with the
    /// part's parameters when asked.
    /// </summary>
    internal sealed class SupplierPart : RT_SupplyChain.ISupplierPart
    {
        private readonly Dto.ManufacturerPart part;
        private readonly Dto.SupplierPart link;
        private readonly IList<Dto.Parameter> parameters;

        public SupplierPart(Dto.ManufacturerPart part, Dto.SupplierPart link)
        {
            this.part = part;
            this.link = link;
            parameters = part?.Parameters ?? new List<Dto.Parameter>();
        }

        public RT_SupplyChain.IManufacturerPart GetManufacturerPart() => new ManufacturerPart(part);

        public string GetSupplierName() => link?.SupplierName;

        public string GetSupplierPartNumber() => link?.SupplierPartNumber;

        /// <summary>The part source the offer comes from.</summary>
        public string GetSupplierSource() => link?.PartSourceGuid;

        public string GetState_Description() => part?.Description;

        public int GetImportParametersCount() => parameters.Count;

        public string GetImportParameterNameAt(int argIndex) => parameters[argIndex].Name;

        public string GetImportParameterValueAt(int argIndex) => parameters[argIndex].Value;

        public void AddSupplierPartToSchComponent(SCHInterfaces.ISchComponent argComponent, bool argAddParameters)
        {
            if (argComponent == null)
            {
                return;
            }

            int index = 0;
            while (argComponent.GetState_ParameterByName(SupplierConstants.GetSupplierParamName(index)) != null)
            {
                index++;
            }

            argComponent.AddParameter(TParameterType.eParameterType_String, SupplierConstants.GetSupplierParamName(index), GetSupplierName());
            argComponent.AddParameter(TParameterType.eParameterType_String, SupplierConstants.GetSupplierPartNumberParamName(index), GetSupplierPartNumber());

            if (argAddParameters)
            {
                foreach (var parameter in parameters)
                {
                    if (argComponent.GetState_ParameterByName(parameter.Name) == null)
                    {
                        argComponent.AddParameter(TParameterType.eParameterType_String, parameter.Name, parameter.Value);
                    }
                }
            }
        }

        /// <summary>The offer becomes the component's supplier link as well (the host keeps the source with it).</summary>
        public void AddSourceRelationshipToSchComponent(SCHInterfaces.ISchComponent argComponent, bool argAddParameters) =>
            AddSupplierPartToSchComponent(argComponent, argAddParameters);
    }
}
