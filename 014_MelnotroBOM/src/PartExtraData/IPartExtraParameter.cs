/*
 * One extra parameter value with its definition, string value and document references, plus Clone
 * to copy it.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.PartExtraData
{
    public interface IPartExtraParameter
    {
        IPartExtraParameterDefinition Definition { get; }
        string StringValue { get; set; }
        IList<IDocumentReference> DocumentReferences { get; set; }
        IPartExtraParameter Clone();
    }
}
