/*
 * Rebuilds a BOM schema's list of parameter definitions from the parameters its components carry,
 * plus a built-in catalogue. TransformSchema calls GetParameterDefinitions, which collects
 * everything into one dictionary whose keys ignore case. It first adds a definition for each
 * component parameter, then the general names, then manufacturer and supplier names for each
 * index. The result is sorted by name and assigned back into the same schema. The supplier step
 * tests for keys that the component step put in, so that order of calls matters. Subclasses can
 * change most of the built-in catalogue through the virtual Add methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
    
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Transforms
{
    public class ParameterDefinitionsTransform : IBomSchemaTransform
    {
        /// <summary>
        /// Each read of Default builds a new instance, so callers never share state through it. The
        /// instance holds no fields anyway.
        /// </summary>
        internal static IBomSchemaTransform Default => new ParameterDefinitionsTransform();
    
        /// <summary>
        /// The constructor is protected, so code outside the class and its subclasses gets an
        /// instance only through Default.
        /// </summary>
        protected ParameterDefinitionsTransform()
        {
        }

        /// <summary>
        /// Modifies the schema passed in rather than copying it, and returns that same object so
        /// transforms can be chained.
        /// </summary>
        public IBomSchema TransformSchema(IBomSchema schema)
        {
            // Dictionary enumeration order is not defined, so sorting by name gives the assigned
            // list a stable order whatever order the entries were added in.
            schema.ParameterDefinitions.Assign(GetParameterDefinitions(schema).OrderBy(definition => definition.Name,
                                                                                       NaturalStringComparer.Default));
            return schema;
        }

        /// <summary>
        /// Builds the set of definitions in three stages into one dictionary. The supplier stage
        /// depends on entries the component stage has already added.
        /// </summary>
        private IEnumerable<IBomParameterDefinition> GetParameterDefinitions(IBomSchema schema)
        {
            // Keys are compared ignoring case, so "Quantity" and "quantity" from different
            // components or the catalogue share one entry.
            var definitions = new Dictionary<string, IBomParameterDefinition>(StringComparer.OrdinalIgnoreCase);
        
            foreach (var component in schema.Components)
            {
                foreach (var parameter in component.Parameters)
                {
                    // Copies name, type, source and system flag from the component parameter. A
                    // null comparer is passed here, while the catalogue below gives designators a
                    // natural comparer.
                    var definition = schema.Factory.CreateParameterDefinition(parameter.Name,
                                                                              parameter.Type,
                                                                              parameter.Source,
                                                                              parameter.IsSystem,
                                                                              comparer: null);

                    // The same parameter name can appear on many components. What happens to a
                    // name already present depends on AddDefinition.
                    definitions.AddDefinition(definition);
                }
            }
        
            // Runs after the component loop, so a catalogue name may already have an entry taken
            // from a component. Which of the two is kept depends on AddDefinition.
            AddGeneralParameterDefinitions(definitions);
            // Must come after the component loop, because it only adds anything for supplier
            // indexes whose name key is already in the dictionary.
            AddSolutionParameterDefinitions(definitions, schema);
        
            // Returns the live value collection of the dictionary, not a copy. The caller sorts it
            // right away.
            return definitions.Values;
        }
    
        /// <summary>
        /// Names every BOM has, whether or not a component carries them. Any arguments left out
        /// take the defaults of the AddDefinition overload.
        /// </summary>
        protected virtual void AddGeneralParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions)
        {
            // Quantity is the only general name typed Int, so it can be compared and summed as a
            // number rather than as text.
            definitions.AddDefinition("Quantity",
                                      BomParameterType.Int,
                                      BomParameterSource.Parameter);
                                      
            // Both designator entries get the natural string comparer, unlike the other text
            // entries here, which pass none.
            definitions.AddDefinition("LogicalDesignator",
                                      BomParameterType.String,
                                      comparer: BomParameterStrValueComparer.Natural);
                                      
            definitions.AddDefinition("Designator",
                                      BomParameterType.String,
                                      comparer: BomParameterStrValueComparer.Natural);
                                      
            definitions.AddDefinition("PartType",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("LibRef",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("DesignItemId",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("SourceLibraryName",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("Description",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("PhysicalPath",
                                      BomParameterType.String);
                                                
            definitions.AddDefinition("UniqueId",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("UniqueIdName",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("UniqueIdPath",
                                      BomParameterType.String);
                                                          
            definitions.AddDefinition("Comment",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("Document",
                                      BomParameterType.String);
                                      
            definitions.AddDefinition("Project",
                                      BomParameterType.String);
                                      
            // Variant is given an explicit Parameter source, like Quantity; the other text names
            // here leave the source to the default.
            definitions.AddDefinition("Variant",
                                      BomParameterType.String,
                                      BomParameterSource.Parameter);
                                                          
            definitions.AddDefinition("Footprint",
                                      BomParameterType.String);
        }
        
        /// <summary>
        /// Scans indexes 0, 1, 2 and so on while the supplier name for that index exists. If index
        /// 0 is missing, nothing is added. If indexes 0 and 2 exist but 1 does not, the scan stops
        /// after 0 and index 2 gets no extra definitions.
        /// </summary>
        protected virtual void AddSolutionParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, IBomSchema schema)
        {
            // Adding definitions for index n never adds the supplier name key for n+1, so the loop
            // ends at the first index that components did not supply.
            for (var index = 0; definitions.ContainsKey(ParameterName.Supplier.Name(index)); index++)
            {
                // Manufacturer fields for an index are added only when that index has a supplier
                // name. A manufacturer at an index with no supplier gets none.
                AddManufacturerParameterDefinitions(definitions, index, schema);
                AddSupplierParameterDefinitions(definitions, index);
            }
        }

        /// <summary>
        /// Adds the manufacturer entries for one index, all optional text. It is virtual so a
        /// subclass can change this set.
        /// </summary>
        protected virtual void AddManufacturerParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, int index, IBomSchema schema)
        {
            definitions.AddDefinition(ParameterName.Manufacturer.Name(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Manufacturer.PartNumber(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Manufacturer.Lifecycle(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Manufacturer.Packaging(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);
                                      
            // Marked as a system parameter, unlike the other manufacturer entries.
            definitions.AddDefinition(ParameterName.Manufacturer.AlnevioId(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional,
                                      isSystem: true);
        }

        /// <summary>
        /// Not virtual, unlike the other Add methods, so subclasses can change when it is called
        /// but not what it adds.
        /// </summary>
        protected void AddSupplierParameterDefinitions(Dictionary<string, IBomParameterDefinition> definitions, int index)
        {
            // This name is already present, because the loop condition required it. The call
            // passes the catalogue's type and source for it; which entry is kept depends on
            // AddDefinition.
            definitions.AddDefinition(ParameterName.Supplier.Name(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.PartNumber(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            // Stock and order quantity are counts, so they are Int, while prices and subtotals
            // below are Decimal.
            definitions.AddDefinition(ParameterName.Supplier.Stock(index),
                                      BomParameterType.Int,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.OrderQuantity(index),
                                      BomParameterType.Int,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.UnitPrice(index),
                                      BomParameterType.Decimal,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.Subtotal(index),
                                      BomParameterType.Decimal,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.SubtotalPerBoard(index),
                                      BomParameterType.Decimal,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.Currency(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);

            definitions.AddDefinition(ParameterName.Supplier.Packaging(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional);
                                      
            // The supplier type and provider fields are marked as system parameters, unlike the
            // supplier fields above.
            definitions.AddDefinition(ParameterName.Supplier.Type(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional,
                                      isSystem: true);
                                      
            definitions.AddDefinition(ParameterName.Supplier.ProviderName(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional,
                                      isSystem: true);
                                      
            definitions.AddDefinition(ParameterName.Supplier.ProviderGuid(index),
                                      BomParameterType.String,
                                      BomParameterSource.ParameterOptional,
                                      isSystem: true);
        }
    }
}
