namespace Melnotro.Sch.DataModel.ImportExportHarness
{
    /// <summary>
    /// Instruction bytes of the harness documents' record streams: a record and a file's content
    /// as the binary format writes them (RECORD, BINARY), and the library's component and cell
    /// records, which the library importer reads as harness components.
    /// </summary>
    public enum TSerializerInstruction : byte
    {
        eRecordInstruction = 0x00,
        eFileContentInstruction = 0xD0,
        eLibComponentInstruction = 0xD1,
        eIdaCellInstruction = 0xD2
    }
}
