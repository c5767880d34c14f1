/*
 * The extra parameters of one manufacturer part, keyed by manufacturer and part number. They can
 * be compared with another list, read by definition or by id, and given document references from a
 * parameter list.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.PartExtraData
{
    public interface IManufacturerPartExtraParameters: IEnumerable<IPartExtraParameter>
    {
        IManufacturerPartKey ManufacturerPartKey { get; }

        bool IsEqualsParameters(IReadOnlyList<IPartExtraParameter> anotherParameters);
        string GetValue(IPartExtraParameterDefinition definition);
        
        bool TryGetParameter(string id, out IPartExtraParameter parameter); 

        void ImportDocumentReference(IParameterList parameters);
    }
}
