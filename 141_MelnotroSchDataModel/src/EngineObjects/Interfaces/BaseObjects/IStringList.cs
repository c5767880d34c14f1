namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces.BaseObjects
{
    /// <summary>
    /// A sorted list of unique strings, addressed by position in sorted order.
    /// </summary>
    public interface IStringList
    {
        int Add(string argS);
        void Clear();
        void Delete(int argIndex);
        bool Find(string argS, ref int argIndex);
        int IndexOf(string argS);
        void Insert(int argIndex, string argS);
        string DelimitedText();
        int Count();
    }
}
