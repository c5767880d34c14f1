namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

/// <summary>
/// Obj. A - contains all definitions needed by DAG/MTGE prior to starting any serious processing
/// </summary>
internal class ObjectA : BaseObject
{
    private uint obj1; // id for Obj. B
    private uint obj2; // id for Obj. C
    private uint obj3; // id for Obj. D
    private BoardData.Point lowerPoint;
    private BoardData.Point upperPoint;
    private string name;
    private uint obj4; // id for Obj. D
    private uint obj5; // id for Obj. K
    private DWord unknown16; // only for v16
    private int[] ints; // unknown if v16, unknown0 and unknown5 if >= v165

    /// <summary>
    /// Fields are read strictly in file order, so the version switches below must stay in step with
    /// the stream; swapping steps misaligns every later field.
    /// </summary>
    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        obj1 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj2 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj3 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);

        // From v17.2 the slot holds an optional name; older files keep a raw dword there instead,
        // so only one of name and unknown16 is ever set.
        if (state.V172OrAbove)
        {
            name = state.ReadNameOptional(AlgVersion.V163, AlgVersion.V241);
        }
        else
        {
            unknown16 = state.ReadDWord(AlgVersion.V163, AlgVersion.V241);
        }
        obj4 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj5 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        // Files from v17.2 carry six trailing ints, older ones five.
        ints = state.ReadInts(state.V172OrAbove ? 6 : 5, AlgVersion.V163, AlgVersion.V241);
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);
    }
}
