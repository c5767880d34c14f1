/*
 * Writes a plain-text description of a project's sheet hierarchy to the project file path with
 * "Structure" appended. The static Write builds a writer, which throws for a Free Documents
 * project, and then runs the instance Write. That method emits a record for the top schematic and
 * walks the child schematics breadth-first, emitting one record per sheet symbol, or one per
 * designator for repeated symbols. It then adds records for schematics off the main path, sorted
 * alphanumerically by file name. All records are built in one StringBuilder by AppendEntry as
 * key=value pairs and saved in a single write at the end.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project; 
using System; 
using System.Collections.Generic; 
using System.Linq; 
using System.Text; 
using Rt_Schematic; 

namespace Melnotro.Sch.SignalCreator.ProjectUtils;

public class
    ProjectStructureWriter
{
    private readonly ProjectStructure projectStructure;
    private readonly ISchematicsCollection schematics;
    private readonly string projectStructureFilePath;

    /// <summary>
    /// Created fresh at the start of each Write; AppendEntry writes into it, so the Append methods
    /// may only run after that point.
    /// </summary>
    private StringBuilder stringBuilder;

    private ProjectStructureWriter(ProjectStructure projectStructure,
                                   ISchematicsCollection schematics,
                                   string projectFilePath)
    {
        this.projectStructure = projectStructure;
        this.schematics = schematics;

        if (PathHelper.IsFreeDocumentsProject(projectFilePath))
        {
            throw new ArgumentException("ProjectStructureWriter can't be created for \"Free Documents\" project.");
        }

        // The suffix is appended rather than replacing the extension; for example, "a.prj" becomes
        // "a.prjStructure".
        projectStructureFilePath = projectFilePath + "Structure";
    }

    public static void Write(ProjectStructure projectStructure, ISchematicsCollection schematics, string projectFilePath)
    {
        new ProjectStructureWriter(projectStructure, schematics, projectFilePath).Write();
    }

    /// <summary>
    /// Nothing is written, and no existing file is touched, when the top schematic cannot be found.
    /// </summary>
    private void Write()
    {
        SchematicData topSchematic = schematics.Get(projectStructure.TopSchematicId);
        if (topSchematic == null)
        {
            return;
        }

        stringBuilder = new StringBuilder();
        AppendTopLevelDocumentRecord(topSchematic);

        // Breadth-first walk: writtenSchematicIds lets each schematic be queued at most once, so a
        // sheet used under several sheet symbols is expanded only once, yet every sheet symbol
        // pointing at it still gets its own record.
        Queue<SchematicData> schematicsQueue = new();
        schematicsQueue.Enqueue(topSchematic);
        HashSet<Layer2Id> writtenSchematicIds = new HashSet<Layer2Id>
                                                {
                                                    topSchematic.Id
                                                };
        while (schematicsQueue.Count != 0)
        {
            SchematicData parentSchematic = schematicsQueue.Dequeue();
            // Reset for each parent, so a sheet symbol that yields several child entries, such as
            // a multi-sheet symbol, gets only one record from that parent.
            HashSet<Layer2Id> writtenSheetSymbolIds = new HashSet<Layer2Id>();

            foreach (SchematicEntryInfo info in projectStructure.GetSchematicChildSchematicsInfos(parentSchematic.Id, true))
            {
                Layer2Id childSchematicId = info.ChildSchematicId;
                SchematicData childSchematic = schematics.Get(childSchematicId);
                // Children whose schematic is not in the collection are skipped before the sheet
                // symbol is marked as written, so a later entry for the same symbol can still
                // produce its record.
                if (childSchematic == null)
                {
                    continue;
                }

                if (writtenSchematicIds.Add(childSchematicId))
                {
                    schematicsQueue.Enqueue(childSchematic);
                }

                Layer2Id sheetSymbolId = info.ParentSheetSymbolId;
                if (!writtenSheetSymbolIds.Add(sheetSymbolId))
                {
                    continue;
                }

                SheetSymbol sheetSymbol = parentSchematic.GetObject<SheetSymbol>(sheetSymbolId);
                if (sheetSymbol == null)
                {
                    continue;
                }

                string sheetNumber;
                // A multi-sheet symbol takes the numbers of all its children joined by semicolons;
                // otherwise the child's own number is used, or an empty value for a device sheet.
                if (sheetSymbol.IsMultiSheetSymbol())
                {
                    sheetNumber = GetSheetNumberFromMultiSheetSymbol(sheetSymbol);
                }
                else
                {
                    sheetNumber = childSchematic.IsDeviceSheet ? string.Empty : childSchematic.GetSheetNumber();
                }

                string[] filesNames = GetFileNameAndRawFileNameFromSheetSymbol(sheetSymbol, childSchematic);

                // A repeated sheet symbol is expanded into one record for each name produced from
                // its designator, and each of those records keeps the symbol's own designator
                // under SchDesignator.
                if (info.ComesFromRepeatSheetSymbol)
                {
                    MultipleNames names = RepeatsNames.Create(sheetSymbol.GetDesignator());
                    IEnumerable<string> designators = names.GetNames();
                    foreach (string designator in designators)
                    {
                        AppendSheetSymbolRecord(sheetSymbol,
                                                parentSchematic.GetFileName(),
                                                designator,
                                                filesNames[0],
                                                sheetNumber,
                                                filesNames[1]);
                    }
                }
                else
                {
                    AppendSheetSymbolRecord(sheetSymbol,
                                            parentSchematic.GetFileName(),
                                            sheetSymbol.GetDesignator(),
                                            filesNames[0],
                                            sheetNumber,
                                            filesNames[1]);
                }
            }
        }

        // Documents off the main path come after the hierarchy records, ordered by file name with
        // the alphanumeric comparer, and each names the top schematic as its source document.
        IEnumerable<SchematicData> noMainPathSchematics =
            projectStructure.GetNoMainPathSchematics(schematics)
                            .OrderBy(sch => sch.GetFileName(), AlphaNumericComparatorFast.Instance);
        foreach (
            SchematicData noMainPathSchematic in noMainPathSchematics)
        {
            AppendNoMainPathDocumentRecord(noMainPathSchematic, topSchematic.GetFileName());
        }

        // The whole text is saved only after every record has been built.
        FileHelper.WriteFileSafe(projectStructureFilePath, stringBuilder.ToString());
    }

    /// <summary>
    /// Each child path gets one slot, which is empty when the schematic is missing or is a device
    /// sheet; for example, children numbered 1, a device sheet and 3 give "1;;3".
    /// </summary>
    private string GetSheetNumberFromMultiSheetSymbol(SheetSymbol multiSheetSymbol)
    {
        IReadOnlyList<string> childSchematicsPaths = multiSheetSymbol.GetSymbolSchematicNames();
        string[] sheetNumbers = new string[childSchematicsPaths.Count];
        for (int index = 0; index < childSchematicsPaths.Count; index++)
        {
            SchematicData schematic = schematics.Get(childSchematicsPaths[index]);

            if (schematic != null && !schematic.IsDeviceSheet)
            {
                sheetNumbers[index] = schematic.GetSheetNumber();
            }
            else
            {
                sheetNumbers[index] = string.Empty;
            }
        }

        return string.Join(";", sheetNumbers);
    }

    /// <summary>
    /// Returns {file name, raw file name}. A multi-sheet symbol uses its raw schematic file name
    /// for both, a symbol of any non-normal type pairs the child's resolved file name with the raw
    /// name, and a normal symbol uses the child's file name for both.
    /// </summary>
    private string[] GetFileNameAndRawFileNameFromSheetSymbol(SheetSymbol sheetSymbol, SchematicData childSchematic)
    {
        string[] filesNames = new string[2];
        if (sheetSymbol.IsMultiSheetSymbol())
        {
            filesNames[0] = filesNames[1] = sheetSymbol.GetSymbolSchematicFileNameRaw();
            return filesNames;
        }

        if (sheetSymbol.GetSymbolType() != TSheetSymbolType.eSheetSymbolType_Normal)
        {
            filesNames[0] = childSchematic.GetFileName();
            filesNames[1] = sheetSymbol.GetSymbolSchematicFileNameRaw();
        }
        else
        {
            filesNames[0] = filesNames[1] = childSchematic.GetFileName();
        }

        return filesNames;
    }

    /// <summary>
    /// Each Append*Record method writes its fields in a fixed order and passes true only for its
    /// last field, which ends the record's line.
    /// </summary>
    private void AppendTopLevelDocumentRecord(SchematicData topSchematic)
    {
        AppendEntry(ProjectStructureFields.Record, ProjectStructureRecords.TopLevelDocument);
        AppendEntry(ProjectStructureFields.FileName, topSchematic.GetFileName());
        AppendEntry(ProjectStructureFields.SheetNumber, topSchematic.GetSheetNumber(), true);
    }

    private void AppendSheetSymbolRecord(SheetSymbol sheetSymbol,
                                         string sourceDocument,
                                         string designator,
                                         string fileName,
                                         string sheetNumber,
                                         string rawFileName)
    {
        Melnotro.Sch.Interfaces.Objects.ISchDataSheetSymbol schData = sheetSymbol.SchData;

        AppendEntry(ProjectStructureFields.Record, ProjectStructureRecords.SheetSymbol);
        AppendEntry(ProjectStructureFields.SourceDocument, sourceDocument);
        AppendEntry(ProjectStructureFields.Designator, designator);
        AppendEntry(ProjectStructureFields.SchDesignator, sheetSymbol.GetDesignator());
        AppendEntry(ProjectStructureFields.FileName, fileName);
        AppendEntry(ProjectStructureFields.SheetNumber, sheetNumber);
        // The symbol type text comes from the shared lookup table, indexed by the symbol's type.
        AppendEntry(ProjectStructureFields.SymbolType, Consts.cSheetSymbolTypeStrings[sheetSymbol.GetSymbolType()]);
        AppendEntry(ProjectStructureFields.RawFileName, rawFileName);
        AppendEntry(ProjectStructureFields.DesignItemId, schData.GetDesignItemId());
        AppendEntry(ProjectStructureFields.SourceLibraryName, schData.GetSourceLibraryName());
        AppendEntry(ProjectStructureFields.ObjectKind,
                    Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol));
        AppendEntry(ProjectStructureFields.RevisionGuid, sheetSymbol.GetRevisionGuid());
        AppendEntry(ProjectStructureFields.ItemGuid, schData.GetItemGUID());
        AppendEntry(ProjectStructureFields.VaultGuid, schData.GetVaultGUID(), true);
    }

    private void AppendNoMainPathDocumentRecord(SchematicData noMainPathSchematic, string sourceDocument)
    {
        AppendEntry(ProjectStructureFields.Record, ProjectStructureRecords.NoMainPathDocument);
        AppendEntry(ProjectStructureFields.SourceDocument, sourceDocument);
        AppendEntry(ProjectStructureFields.FileName, noMainPathSchematic.GetFileName());
        AppendEntry(ProjectStructureFields.SheetNumber, noMainPathSchematic.GetSheetNumber(), true);
    }

    /// <summary>
    /// Each entry is written as key=value followed by '|', or by a line break when it is the last
    /// entry of its record. A null or empty value becomes a single space, so a record reads like
    /// "Record=TopLevelDocument|FileName=a.sch|SheetNumber= " followed by a newline.
    /// </summary>
    private void AppendEntry(string key, string value, bool isRecordLastEntry = false)
    {
        if (string.IsNullOrEmpty(value))
        {
            value = " "; 
        }

        stringBuilder.Append(key);
        stringBuilder.Append('=');
        stringBuilder.Append(value);
        if (isRecordLastEntry)
        {
            stringBuilder.AppendLine();
        }
        else
        {
            stringBuilder.Append('|');
        }
    }

    /// <summary>
    /// Key names written into the file; the text of each constant is what appears before '='.
    /// </summary>
    private static class ProjectStructureFields
    {
        public const string Record = "Record";
        public const string SourceDocument = "SourceDocument";
        public const string Designator = "Designator";
        public const string SchDesignator = "SchDesignator";
        public const string FileName = "FileName";
        public const string SheetNumber = "SheetNumber";
        public const string SymbolType = "SymbolType";
        public const string RawFileName = "RawFileName";
        public const string DesignItemId = "DesignItemId";
        public const string SourceLibraryName = "SourceLibraryName";
        public const string ObjectKind = "ObjectKind";
        public const string RevisionGuid = "RevisionGUID";
        public const string ItemGuid = "ItemGUID";
        public const string VaultGuid = "VaultGUID";
    }

    /// <summary>
    /// Values of the Record key, one for each kind of line.
    /// </summary>
    private static class ProjectStructureRecords
    {
        public const string TopLevelDocument = "TopLevelDocument";
        public const string SheetSymbol = "SheetSymbol";
        public const string NoMainPathDocument = "NoMainPathDocument";
    }
}
