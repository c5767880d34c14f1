/*
 * Numbers the compiler stages in declaration order as bytes from 0 to 22. The sheet-level steps
 * come first, then the Project_ steps, and the list ends with eCompilerStage_Done.
 */
namespace DialogManager.Interfaces
{
  public enum TCompilerStages : byte
  {
    eCompilerStage_LoadingFiles,
    eCompilerStage_ReadSheet,
    eCompilerStage_AnalysingSpatialConnections,
    eCompilerStage_ResolveBusNets,
    eCompilerStage_ExpandBusesToWires,
    eCompilerStage_ResolveWires,
    eCompilerStage_AddHiddenNetsToGraphicalNets,
    eCompilerStage_RemovePowerObjectsFromNetsWithPorts,
    eCompilerStage_ConstructSheetFromConnectiveData,
    eCompilerStage_RemoveRedundentParameters,
    eCompilerStage_UniquelyIdentifyParts,
    eCompilerStage_BuildCalculatedFieldsForName,
    eCompilerStage_BuildNameLists,
    eCompilerStage_BuildSheetPortList,
    eCompilerStage_BuildingBusObjects,
    eCompilerStage_BuildComponentObjects,
    eCompilerStage_Project_GloballyNumberNets,
    eCompilerStage_Project_BuildSheetTree,
    eCompilerStage_Project_BuildInterSheetLinks,
    eCompilerStage_Project_BuildTree,
    eCompilerStage_Project_CombiningSheets,
    eCompilerStage_Project_MergingNets,
    /// <summary>
    /// Done must stay last, because TCompilerStagesConsts.Last points at it and a stage added after
    /// it would fall outside the First-to-Last range. Inserting a stage earlier shifts the numeric
    /// value of every stage after it.
    /// </summary>
    eCompilerStage_Done
  }

  public static class TCompilerStagesConsts
  {
    public const TCompilerStages First = TCompilerStages.eCompilerStage_LoadingFiles;
    public const TCompilerStages Last = TCompilerStages.eCompilerStage_Done;
  }
}
