/*
 * Turns a project's schematic documents into a bill-of-materials tree with one root document and
 * serializes it to JSON. GetJSON and GetCommonProperties both build the tree through
 * GetEmbeddedItems, which lays it out according to the BOM type. GetEmbeddedItemsRecursive walks
 * each schematic's components and child sheets and folds parts with the same part number into one
 * item. ConcatProperties merges the property values of folded parts. The skipped-parts object is
 * shared with the caller and counts parts dropped because they have no part-number value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Melnotro.DM;
using EDP;
using DXP;
using SCH;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using GalroZo.Source_Code.Models;
using SelsaRix.GarmeTia.Models.BoMStructure;
using SelsaRix.GarmeTia;
using RT_Workspace;


namespace GalroZo.Source_Code
{
   public class Serializer
   {
      private readonly ProjectCADDoc _project;
      private readonly EBOMType _bomType;
      private readonly ConfigurationModelMelnotro _configuration;

      /// <summary>
      /// When the configured part-number property equals this name, the component's library
      /// reference serves as the part number instead of a property lookup.
      /// </summary>
      private const string _defaultPnProperty = "Library Reference (Default)";

      /// <summary>
      /// Shared with the caller through the internal constructor. The recursion adds one for each
      /// part dropped because it has no part-number value.
      /// </summary>
      private Extractor.SkippedParts _skippedParts;

      public string SourceProductName => GalroZo.Properties.Resources.SourceProductName;

      public string ExtractorVersion => $"{typeof(Serializer).Assembly.GetName().Version.Major.ToString()}.{typeof(Serializer).Assembly.GetName().Version.Minor.ToString()}";

      /// <summary>
      /// Name of the user that run the current Melnotro session. 
      /// </summary>
      private string CreatedBy => Environment.UserName;

      public Serializer(IProject currentProject, EBOMType bomType)
      {
         _project = new ProjectCADDoc(currentProject);
         _bomType = bomType;
         _configuration = Extractor.GetConfigStore().Configuration;
      }

      /// <summary>
      /// Unlike the public constructor, this one takes a prepared project. It resets the shared
      /// skipped count to zero and records the part-number property name, so the caller can report
      /// both after extraction.
      /// </summary>
      internal Serializer(ProjectCADDoc project, EBOMType bomType, Extractor.SkippedParts skippedParts)
      {
         _project = project;
         _bomType = bomType;
         _configuration = Extractor.GetConfigStore().Configuration;
         _skippedParts = skippedParts;

         _skippedParts.skippedPartsCount = 0;
         _skippedParts.propertyName = _configuration.PartNumberProperty;
      }

      private bool IsMelnotroDocumentNull()
      {
         if (_project != null)
            return false;
         else
            return true;
      }

      /// <summary>
      /// Returns an empty string when there is no project or no structure. Exceptions from the
      /// serializer reach the caller.
      /// </summary>
      public string GetJSON()
      {
         if (this.IsMelnotroDocumentNull())
            return string.Empty;

         MelnotroBoMStructure bomStructureData = this.TransformAltDocToJsonDataObject();

         if (bomStructureData == null)
            return string.Empty;

         string json = string.Empty;
         try
         {
            json = JSONSerializaer.Serialize(bomStructureData);
         }
         catch (Exception)
         {
            throw;
         }

         return json;
      }

      /// <summary>
      /// Runs the full extraction, then collects property names from the root document's top-level
      /// items, listed after the default part-number name. Names are not deduplicated, so a
      /// property found on three items appears three times. The top level differs by BOM type:
      /// parts for MultiLevel, schematic assemblies for Merged, and the single virtual root for
      /// Combined.
      /// </summary>
      public List<string> GetCommonProperties()
      {
         if (this.IsMelnotroDocumentNull())
            return null;

         var converter = new MelnotroBoMStructure();
         converter.bomdocument = new List<CommonBoMStructure.BoMDocument>();
         this.GetEmbeddedItems(this._project, converter.bomdocument);

         List<string> props = new List<string> { _defaultPnProperty };
         foreach (var item in converter.bomdocument.First().items)
         {
            foreach (var property in item.properties ?? new List<CommonBoMStructure.BoMDocument.Item.Property>())
            {
               props.Add(property.name);
            }
         }

         return props;
      }

      private MelnotroBoMStructure TransformAltDocToJsonDataObject()
      {
         if (this.IsMelnotroDocumentNull())
            return null;

         var converter = new MelnotroBoMStructure();
         converter.bomdocument = new List<CommonBoMStructure.BoMDocument>();
         this.GetEmbeddedItems(this._project, converter.bomdocument);

         return converter;
      }

      /// <summary>
      /// Builds the root document from project metadata, then lays out its items by BOM type.
      /// MultiLevel puts every part straight under the root at level 1. Merged adds one assembly
      /// per schematic at level 0, with no parts. Combined nests the schematic assemblies (level 1,
      /// parts at level 2) under a virtual root assembly at level 0 named after the project.
      /// </summary>
      private void GetEmbeddedItems(ProjectCADDoc project, List<CommonBoMStructure.BoMDocument> rootItems)
      {
         CommonBoMStructure.BoMDocument rootBatch = new CommonBoMStructure.BoMDocument();
         rootBatch.extractorVersion = this.ExtractorVersion;
         rootBatch.sourceId = project.ProjectFileName;
         rootBatch.sourceProduct = this.SourceProductName;
         rootBatch.sourceProductVersion = Utils.GetProductVersion();
         rootBatch.name = project.ProjectFileName;
         rootBatch.configurationName = project.VariantName;
         rootBatch.createdBy = this.CreatedBy;
         rootBatch.created = SelsaRix.GarmeTia.Utils.ConvertDateTimeToISO8601String(File.GetCreationTime(project.ProjectFullPath));
         rootBatch.items = new List<CommonBoMStructure.BoMDocument.Item>();

         rootItems.Add(rootBatch);


         rootBatch.generationParams.bomType = _bomType.ToString();

         if (this._bomType == EBOMType.MultiLevel)
         {
            foreach (var schDoc in project.SchematicDocuments)
            {
               // All schematics share rootBatch.items, so a part used in several schematics
               // becomes one item whose quantity is summed.
               this.GetEmbeddedItemsRecursive(schDoc, rootBatch.items, 1);
            }

            return;
         }

         var injectionItems = new List<CommonBoMStructure.BoMDocument.Item>();

         // Merged schematic assemblies sit at level 0. Otherwise they are at level 1 and their
         // parts start at level 2.
         int itemLevel = EBOMType.Merged == this._bomType ? 0 : 1;

         foreach (var schDoc in project.SchematicDocuments)
         {
            var schBatch = new CommonBoMStructure.BoMDocument.Item();
            injectionItems.Add(schBatch);

            schBatch.sourceId = schDoc.DocumentID;
            schBatch.name = schDoc.FileName;
            schBatch.configurationName = schDoc.VariantName;
            schBatch.itemLevel = itemLevel;
            schBatch.type = "Assembly";
            schBatch.quantity = 1;
            schBatch.properties = this.GetProperties(schDoc.Properties);
            schBatch.items = new List<CommonBoMStructure.BoMDocument.Item>();

            if (EBOMType.Merged != this._bomType)
               this.GetEmbeddedItemsRecursive(schDoc, schBatch.items, 2);
         }

         if (EBOMType.Merged == this._bomType)
         {
            rootBatch.items.AddRange(injectionItems);
            return;
         }

         if (EBOMType.Combined == this._bomType)
         {
            //aggregate schematics (individually) under a virtual root assembly

            var schBatch = new CommonBoMStructure.BoMDocument.Item();
            rootBatch.items.Add(schBatch);

            schBatch.sourceId = rootBatch.sourceId;
            schBatch.name = rootBatch.name;
            schBatch.configurationName = rootBatch.configurationName;
            schBatch.itemLevel = 0;
            schBatch.type = "Assembly";
            schBatch.quantity = 1;
            // Project properties are looked up by the project's variant name. Without any project
            // properties, the virtual root has none.
            if (project.Properties != null && project.Properties.Count > 0)
            {
               schBatch.properties = this.GetProperties(project.Properties[schBatch.configurationName]);
            }
            schBatch.items = injectionItems;

         }
      }

      /// <summary>
      /// Appends one Part item per distinct part number to injectionItems, then handles the child
      /// sheets. Duplicates are searched for only in the given list, so merging reaches only as far
      /// as that list is shared: project-wide for MultiLevel, per sheet otherwise.
      /// </summary>
      private void GetEmbeddedItemsRecursive(SchematicCADDoc schDoc, List<CommonBoMStructure.BoMDocument.Item> injectionItems, int itemLevel)
      {
         if (schDoc.Components != null)
         {
            foreach (var comp in schDoc.Components)
            {
               // Entries with a null component are skipped and are not counted as skipped parts.
               if (comp.Value == null)
                  continue;

               string libRefs = comp.Value.LibraryReference;

               // libRefs is the key used to find an existing item. It is the library reference by
               // default, or the configured property's value when that property is present. A
               // component lacking the property falls back to its library reference.
               if (_configuration.PartNumberProperty.Equals(_defaultPnProperty))
               {
                  libRefs = comp.Value.LibraryReference;
               }
               else
               {
                  CommonBoMStructure.BoMDocument.Item.Property foundPnProperty = this.GetProperties(comp.Value.Properties)?.FirstOrDefault(f => f.name.Equals(_configuration.PartNumberProperty));
                  if (foundPnProperty != null)
                  {
                     libRefs = foundPnProperty.value;
                  }

               }

               var batch = injectionItems.FirstOrDefault(i => String.Equals(i.sourceId, libRefs)); 

               // A repeat of a known part adds one to the quantity and merges its properties,
               // minus the part-number property, into the existing item. For example, R1 and R2
               // with the same part number give quantity 2 and Designator "R1,R2".
               if (batch != null)
               {
                  batch.quantity += 1;
                  var existingProps = batch.properties;
                  var props = this.GetProperties(comp.Value.Properties)?.Where(p => !p.name.Equals(_configuration.PartNumberProperty)).ToList();
                  batch.properties = ConcatProperties(existingProps, props);
               }
               else
               {
                  var componentBatch = new CommonBoMStructure.BoMDocument.Item();
                  componentBatch.sourceId = libRefs;
                  componentBatch.configurationName = schDoc.VariantName;
                  componentBatch.itemLevel = itemLevel;
                  componentBatch.type = "Part";
                  componentBatch.quantity = 1;
                  componentBatch.properties = GetProperties(comp.Value.Properties);
                  // Without property retrieval, the part number also becomes the item's name and
                  // sourceId. A part whose configured property is missing or null is counted as
                  // skipped and left out. With property retrieval, sourceId stays libRefs and no
                  // name is set.
                  if (!Extractor.propRetrieval)
                  {
                     string pnPropValue = null;
                     if (_configuration.PartNumberProperty.Equals(_defaultPnProperty))
                     {
                        pnPropValue = comp.Value.LibraryReference;
                     }
                     else
                     {
                        CommonBoMStructure.BoMDocument.Item.Property foundPnProperty = componentBatch.properties?.FirstOrDefault(p => p.name.Equals(_configuration.PartNumberProperty));
                        if (foundPnProperty?.value == null)
                        {
                           _skippedParts.skippedPartsCount += 1;
                           continue;
                        }
                        pnPropValue = foundPnProperty.value;
                     }
                     componentBatch.name = pnPropValue;
                     componentBatch.sourceId = pnPropValue;
                  }

                  // The library reference is added as an extra string property, creating the list
                  // when the component had no properties.
                  if (_configuration.IncludeLibRef && !Extractor.propRetrieval)
                  {
                     var libRefProp = new CommonBoMStructure.BoMDocument.Item.Property();
                     libRefProp.sourcePropertyId = "bomProperty_Library Reference (Default)";
                     libRefProp.name = "Library Reference";
                     libRefProp.value = comp.Value.LibraryReference;
                     libRefProp.type = "string";
                     (componentBatch.properties ?? (componentBatch.properties = new List<CommonBoMStructure.BoMDocument.Item.Property>())).Add(libRefProp);
                  }
                  injectionItems.Add(componentBatch);
               }
            }
         }

         if (schDoc.ChildDocuments != null)
         {
            foreach (var childSchDoc in schDoc.ChildDocuments)
            {
               // MultiLevel flattens child sheets: their parts go into the same list at the same
               // level and merge with the parent's parts.
               if (_bomType == EBOMType.MultiLevel)
               { 
                  GetEmbeddedItemsRecursive(childSchDoc, injectionItems, itemLevel);
                  continue;
               }

               var schBatch = new CommonBoMStructure.BoMDocument.Item();
               schBatch.sourceId = childSchDoc.DocumentID;
               schBatch.name = childSchDoc.FileName;
               schBatch.configurationName = childSchDoc.VariantName;
               schBatch.itemLevel = itemLevel;
               schBatch.type = "Assembly";
               schBatch.quantity = childSchDoc.Quantity;
               schBatch.items = new List<CommonBoMStructure.BoMDocument.Item>();
               schBatch.properties = this.GetProperties(childSchDoc.Properties);

               // Children are filled one level deeper before the sheet is appended. For example, a
               // sheet at level 2 holds parts at level 3.
               this.GetEmbeddedItemsRecursive(childSchDoc, schBatch.items, itemLevel + 1);

               injectionItems.Add(schBatch);
            }
         }
      }

      /// <summary>
      /// Merges two property lists for one part, and a null list yields the other list unchanged.
      /// Otherwise it takes the union under the property comparer. Each entry that has a same-named
      /// property in second is then updated in place. A blank value takes the second value. For
      /// string properties, Designator values merge as a sorted set, and other values are appended
      /// unless already present.
      /// </summary>
      private List<CommonBoMStructure.BoMDocument.Item.Property> ConcatProperties(List<CommonBoMStructure.BoMDocument.Item.Property> first, 
                                                                                 List<CommonBoMStructure.BoMDocument.Item.Property> second)
      {
         if (first == null)
            return second;

         if (second == null)
            return first;

         var combinedProps = first.Union(second, new Comparers.MelnotroBomPropertyComparer()).ToList();

         foreach (var prop in combinedProps)
         {
            var prop2 = second.FirstOrDefault(p => string.Equals(p.name, prop.name));
            if (prop2 == null)
               continue;

            if (string.IsNullOrWhiteSpace(prop.value))
               prop.value = prop2.value;
            else if (!string.IsNullOrWhiteSpace(prop2.value))
            {
               if ("string".Equals(prop.type))
               {
                  if (prop.name.Equals("Designator", StringComparison.InvariantCultureIgnoreCase))
                  {
                     // Designators are kept as a naturally sorted, comma-separated set. For
                     // example, "R1,R10" plus "R2" gives "R1,R2,R10", and a designator already
                     // present leaves the value unchanged.
                     var designators = prop.value.Split(',');
                     if (!designators.Contains(prop2.value))
                     {
                        var designatorsArray = new string[designators.Length + 1];
                        System.Array.Copy(designators, designatorsArray, designators.Length);
                        designatorsArray[designatorsArray.Length - 1] = prop2.value;
                        System.Array.Sort(designatorsArray, new Utils.NaturalStringComparer());
                        prop.value = string.Join(",", designatorsArray);
                     }
                  }
                  else if (prop.value.Contains(prop2.value) == false)
                  {
                     prop.value += ',' + prop2.value;
                  }
               }
            }
         }

         return combinedProps;
      }

      /// <summary>
      /// Maps component properties to JSON properties, prefixing each id with "bomProperty_". For
      /// null or empty input it returns null rather than an empty list, which is why callers use ?.
      /// on the result.
      /// </summary>
      private List<CommonBoMStructure.BoMDocument.Item.Property> GetProperties(List<ComponentPartProperty> componentProperties)
      {
         if (componentProperties == null || componentProperties.Count < 1)
            return null;

         var props = new List<CommonBoMStructure.BoMDocument.Item.Property>();
         foreach (var prop in componentProperties)
         {
            var jsonProperty = new CommonBoMStructure.BoMDocument.Item.Property();
            jsonProperty.sourcePropertyId = "bomProperty_" + prop.Name;
            jsonProperty.name = prop.Name;
            jsonProperty.value = prop.Value;
            jsonProperty.type = prop.Type;
            props.Add(jsonProperty);
         }

         return props;
      }
   }
}
