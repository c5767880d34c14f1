using System.Collections.Generic;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Callstack collection
    /// </summary>
    public sealed class CallstackList : ICallstackList
    {
        private readonly List<ICallstack> list = new();

        /// <summary>
        /// Adds the callstack.
        /// </summary>
        /// <param name="argValue">The value.</param>
        public void AddCallstack(ICallstack argValue)
        {
            list.Add(argValue);
        }

        /// <summary>
        /// Clears all callstacks.
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }


        /// <summary>
        /// Gets the callstack by the specified position in list.
        /// </summary>
        /// <param name="argIndex">The index.</param>
        /// <returns>Callstack</returns>        
        public ICallstack GetCallstack(int argIndex)
        {
            // Checks the index against Count before it is used.
            Utils.CheckIndex(argIndex, Count);
            return list[argIndex];
        }

        /// <summary>
        /// Gets a value indicating whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="argOther">An object to compare with this object.</param>
        /// <returns></returns>
        public bool IsEqualTo(ICallstackList argOther)
        {
            // check quickly - it is much faster that compare items too
            if (argOther == null || Count != argOther.Count)
                return false;
            // Callstacks are compared in order, so the same callstacks in a different order are
            // not equal.
            for (var i = 0; i < Count; i++)
                if (!GetCallstack(i).IsEqualTo(argOther.GetCallstack(i)))
                    return false;
            return true;
        }

        /// <summary>
        /// Gets a callstack at the specified index.
        /// </summary>
        /// <value></value>
        public ICallstack this[int index] => GetCallstack(index);


        /// <summary>
        /// Gets the number of callstacks in list.
        /// </summary>
        /// <value></value>
        public int Count => list.Count;
    }
}
