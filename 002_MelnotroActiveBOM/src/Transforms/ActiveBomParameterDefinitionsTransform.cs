/*
 * Extends the shared parameter-definition transform with ActiveBOM-specific definitions. It adds
 * four general columns and, for each solution index, one column per part-extra-data definition
 * from the manager's catalog provider, registering an id-based name and a display alias for it.
 * The solution pass clears the provider's aliases first and then walks every solution and supplier
 * slot. That pass reaches the extra-data columns through the manufacturer hook, so aliases are
 * rebuilt on each run.
 */
using Melnotro.BOM;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Transforms
{
    internal sealed class ActiveBomParameterDefinitionsTransform : ParameterDefinitionsTransform
    {
        private readonly IActiveBomManager manager;

        public static IBomSchemaTransform Manager(IActiveBomManager manager)
        {
            return new ActiveBomParameterDefinitionsTransform(manager);
        }

        private ActiveBomParameterDefinitionsTransform(IActiveBomManager manager)
        {
            this.manager = manager;
        }

        protected override void AddGeneralParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions)
        {
            base.AddGeneralParameterDefinitions(definitions);

            definitions.AddDefinition("ItemType", BomParameterType.String);
            definitions.AddDefinition("TargetPrice", BomParameterType.Money);
            definitions.AddDefinition("Note", BomParameterType.String);
            // Unlike the other three, this column is given the Natural string comparer for its
            // values.
            definitions.AddDefinition("Line #", BomParameterType.String, null, false, BomParameterStrValueComparer.Natural);
        }

        protected override void AddManufacturerParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, int index, IBomSchema schema)
        {
            base.AddManufacturerParameterDefinitions(definitions, index, schema);

            // Runs once per solution index, so each index gets its own set of extra-data columns.
            AddPartExtraDataParameterDefinitions(definitions, index, schema);
        }

        private void AddPartExtraDataParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, int index, IBomSchema schema)
        {
            var provider = manager.Catalog.PartExtraDataProvider;

            foreach (var definition in provider.ParameterDefinitions)
            {
                // The column key is built from the definition's Id and the alias from its Name,
                // both suffixed by the same index, so one definition yields a distinct pair per
                // solution slot.
                var parameterName = ParameterName.PartExtraData.Name(definition.Id, index);
                var alias = ParameterName.PartExtraData.Name(definition.Name, index);

                // The provider keeps the key-to-alias mapping per index, which is why the aliases
                // are cleared before the solution loop repopulates them.
                provider.SetParameterAlias(definition, parameterName, alias, index);

                definitions.AddDefinition(parameterName, BomParameterType.String, source: BomParameterSource.ExtraData);
            }
        }

        protected override void AddSolutionParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, IBomSchema schema)
        {
           // Clearing here drops aliases left from an earlier pass before the loop below re-adds
           // them through AddPartExtraDataParameterDefinitions.
           manager.Catalog.PartExtraDataProvider.ClearAliases();

            // The slot count is SolutionsPerItem times SuppliersPerSolution, with at least one per
            // solution: 2 solutions and 0 suppliers give indices 0 and 1, while 2 and 3 give 0 to
            // 5.
            for (int solutionIndex = 0, end = manager.Options.SolutionsPerItem * Math.Max(1, manager.Options.SuppliersPerSolution); solutionIndex < end; solutionIndex++)
            {
                AddManufacturerParameterDefinitions(definitions, solutionIndex, schema);
                // When no suppliers are configured, only manufacturer and extra-data columns are
                // added.
                if (manager.Options.SuppliersPerSolution != 0)
                {
                    AddSupplierParameterDefinitions(definitions, solutionIndex);
                }
            }
        }
    }
}
