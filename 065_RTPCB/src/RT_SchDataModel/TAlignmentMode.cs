namespace RT_SchDataModel
{
    /// <summary>
    /// How the object aligner moves the selected objects along one axis.
    /// </summary>
    public enum TAlignmentMode
    {
        eNoChange = 0,
        eAlignLeft = 1,
        eAlignRight = 2,
        eAlignCenter = 3,
        eAlignTop = 4,
        eAlignBottom = 5,
        eAlignSpaceEqually = 6
    }
}
