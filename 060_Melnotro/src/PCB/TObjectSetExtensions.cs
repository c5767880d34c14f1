using RT_PCB;

namespace PCB
{
    /// <summary>
    /// A set of board object kinds made from the kinds listed.
    /// </summary>
    public static class TObjectSetExtensions
    {
        public static TObjectSet CreateTObjectSet(this TObjectId[] values) => new TObjectSet(values);
    }
}
