/*
 * Writes functional-block schematic file names from an in-memory design document into a copy of an
 * existing JSON file. Run parses the original file and needs a top-level "objects" array;
 * ApplyChanges then indexes the document's first-level functional blocks by unique id before
 * walking the JSON entries. That index must be filled before ProcessJsonObjects runs, because each
 * functional-block entry is matched to a block through it. Each matched entry gets
 * implementation.fileName set from its block, and the whole tree is written to filePath.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Iterator;

namespace Melnotro.Sch.DataModel.EsdJsonImporter;

public class EsdJsonExporter
{
    private readonly ISchDataElectronicsSystemDesignDocument esdDocument;
    private readonly string filePath;
    private readonly string originalFilePath;
    /// <summary>
    /// Keyed by each block's unique id; Dictionary.Add throws ArgumentException if two first-level
    /// blocks share an id.
    /// </summary>
    private readonly IDictionary<string, ISchDataFunctionalBlock> functionalBlocksById;

    public EsdJsonExporter(ISchDataElectronicsSystemDesignDocument esdDocument, string filePath, string originalFilePath)
    {
        this.esdDocument = esdDocument;
        this.filePath = filePath;
        this.originalFilePath = originalFilePath;
        this.functionalBlocksById = new Dictionary<string, ISchDataFunctionalBlock>();
    }

    public bool Run()
    {
        var rootObj = JObject.Parse(File.ReadAllText(this.originalFilePath));
        // A missing or non-array "objects" value returns false before anything is written.
        if (rootObj["objects"] is not JArray objArray)
        {
            return false;
        }

        this.ApplyChanges(objArray);

        // Output goes to filePath, replacing any file there; the original file is only read.
        File.WriteAllText(this.filePath, rootObj.ToString());

        return true;
    }

    private void ApplyChanges(JArray objArray)
    {
        var iterator = new SchDataIterator();
        iterator.SetContainer(this.esdDocument);
        // Only first-level objects are indexed, so JSON entries for more deeply nested blocks find
        // no match and stay unchanged.
        iterator.SetDepth(RT_SchDataModel.TLookupDepth.eLookupFirstLevel);

        foreach (var dataObj in iterator.GetObjects<ISchDataGraphicalObject>())
        {
            if (dataObj.GetObjectID() == Rt_Schematic.TObjectId.eFunctionalBlock)
            {
                this.AddFunctionalBlock(dataObj);
            }
        }

        this.ProcessJsonObjects(objArray);
    }

    private void AddFunctionalBlock(ISchDataGraphicalObject dataObj)
    {
        if (dataObj is not ISchDataFunctionalBlock fb)
        {
            return;
        }

        this.functionalBlocksById.Add(fb.GetUniqueId(), fb);
    }

    private void ProcessJsonObjects(JArray objArray)
    {
        foreach (var jsonObj in objArray.OfType<JObject>())
        {
            var jsonType = jsonObj["type"]?.ToString();
            if (jsonType is not null && EsdJsonUtils.ObjectTypeToEnum(jsonType) == EsdJsonObjectType.FunctionalBlock)
            {
                this.ApplyFunctionalBlockChanges(jsonObj);
            }
        }
    }

    private void ApplyFunctionalBlockChanges(JObject obj)
    {
        var id = obj["id"]?.ToString();
        // Entries with a missing or empty id, or an id with no block in the document, are left
        // untouched.
        if (string.IsNullOrEmpty(id) || !this.functionalBlocksById.TryGetValue(id, out var fb))
        {
            return;
        }

        if (obj["implementation"] is not JObject implObj)
        {
            // The failed pattern leaves implObj unassigned, so it is cleared here. A new
            // implementation object is added only when the block has a non-empty file name.
            implObj = null;
            if (!string.IsNullOrEmpty(fb.SchematicFileName))
            {
                implObj = new JObject();
                obj["implementation"] = implObj;
            }
        }

        if (implObj is not null)
        {
            implObj["fileName"] = fb.SchematicFileName;
        }
    }
}
