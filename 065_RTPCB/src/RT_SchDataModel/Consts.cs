/*
 * Defines integer event codes numbered 1 through 15 with no gaps, followed by two file-mode
 * values. The event codes and the file modes are separate groups, so the value 0 for reading does
 * not collide with any event code.
 */
namespace RT_SchDataModel;

public class Consts
{
    /// <summary>
    /// The codes follow declaration order from 1 to 15, so a new one needs the next unused number
    /// to stay distinct.
    /// </summary>
    public const int cSchDataEventCodeBeforeExport = 1;

    public const int cSchDataEventCodeAfterExport = 2;

    public const int cSchDataEventCodeBeforeImport = 3;

    public const int cSchDataEventCodeAfterImport = 4;

    public const int cSchDataEventCodeAfterImportDocument = 5;

    public const int cSchDataEventCodeDataObjectCreating = 6;

    public const int cSchDataEventCodeDataObjectDestroying = 7;

    public const int cSchDataEventCodeDataObjectAfterImport = 8;

    public const int cSchDataEventCodeDataObjectBeforeExport = 9;

    public const int cSchDataEventCodeDataObjectAfterExport = 10;

    public const int cSchDataEventCodeFillAutoJunctionList = 11;

    public const int cSchDataEventCodeAddComponentSimImplementation = 12;

    public const int cSchDataEventCodeDataObjectAlign = 13;

    public const int cSchDataEventCodeDataObjectCloneForExport = 14;

    public const int cSchDataEventCodeUpdateComponentList = 15;

    /// <summary>
    /// 65280 is hex FF00, so the read and write modes share no set bits.
    /// </summary>
    public const int cFileModeOpenRead = 0;

    public const int cFileModeOpenWrite = 65280;
}
