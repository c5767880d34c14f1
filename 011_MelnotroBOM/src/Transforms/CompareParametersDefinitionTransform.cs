/*
 * Extends the inherited parameter definitions with a line number and a comparison state, both
 * marked as added by a filter.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    public class CompareParametersDefinitionTransform : ParameterDefinitionsTransform
    {
         internal static IBomSchemaTransform Default => new CompareParametersDefinitionTransform();
        protected CompareParametersDefinitionTransform()
        {
        }

        /// <summary>
        /// The two compare definitions are registered first, and then the base class adds its own
        /// general definitions into the same dictionary.
        /// </summary>
        protected override void AddGeneralParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions)
        {
            definitions.AddDefinition("Line #", BomParameterType.Integer, BomParameterSource.AddedByFilter);
            definitions.AddDefinition("CompareState", BomParameterType.String, BomParameterSource.AddedByFilter);

            base.AddGeneralParameterDefinitions(definitions);
        }
    }
}
