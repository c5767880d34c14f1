namespace RT_SchConstraintsManager
{
    /// <summary>
    /// The host's constants of the schematic's constraints.
    /// </summary>
    public static class SchConstraintConstants
    {
    }
}
