/*
 * A parameter value bound to its definition, with an optional list of document references.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.PartExtraData;

class PartExtraParameter : IPartExtraParameter
{
    public PartExtraParameter(IPartExtraParameterDefinition definition)
    {
        Definition = definition;
    }
    
    public IPartExtraParameterDefinition Definition { get; }

    public string StringValue { get; set; }

    public IList<IDocumentReference> DocumentReferences { get; set; }

    /// <summary>
    /// Definition and value are copied, but DocumentReferences is the same list object, so adding a
    /// reference through the clone also changes the original.
    /// </summary>
    public IPartExtraParameter Clone()
    {
        return new PartExtraParameter(Definition)
        {
            StringValue = StringValue,
            DocumentReferences = DocumentReferences
        };
    }
}
