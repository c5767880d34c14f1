namespace Melnotro.Sch.DataModel.ImportExport
{
    /// <summary>
    /// Instruction bytes of the binary format's record streams, the values the document exporter
    /// writes under the same names: a record (its code follows), a binary block, and an extended
    /// record whose full code follows.
    /// </summary>
    public enum TBinInstructions : byte
    {
        RECORD = 0x00,
        BINARY = 0xD0,
        RECORDEX = 0xFE
    }
}
