using System.Collections.Generic;

namespace DXP
{
    /// <summary>
    /// The typed form of the advanced list: a list of items of one type, kept in the order they
    /// are added, inserted or sorted (167's logical document list holds its documents in one and
    /// hands it on as a List).
    /// </summary>
    public class AdvancedList<T> : List<T>
    {
    }
}
