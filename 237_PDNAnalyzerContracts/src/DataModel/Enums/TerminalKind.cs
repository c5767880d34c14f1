namespace PDNAnalyzer.Contracts.DataModel.Enums
{
    /// <summary>
    /// Power is zero and therefore the default terminal kind.
    /// </summary>
    public enum TerminalKind
    {
        Power,
        Ground,
        In,
        Out,
        Ref,
        InPlus,
        InMinus,
        OutPlus,
        OutMinus,
        SensePlus,
        SenseMinus,
        // Kinds that other versions name and this one lacks.
        IndependentIn,
        IndependentOut,
        InOut,
        PassiveIn1,
        PassiveIn2,
        PassiveInOut,
        Load,

    }
}
