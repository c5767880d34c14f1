/*
 * Keeps an indexed list of function names that can be reached by index or by name, with add,
 * remove, clear, copy and a single-string form.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's PinFunctions object (implemented by Melnotro.Sch.DataModel's SchDataPinFunctions).
    /// </summary>
    public interface ISchDataPinFunctions
    {
        void AddFunction(string functionName);
        /// <summary>
        /// Removes by position here, or by name through RemoveFunctionByName.
        /// </summary>
        void RemoveFunction(int index);
        void RemoveFunctionByName(string functionName);
        void Clear();
        string GetFunction(int index);
        int GetFunctionCount();
        bool Contains(string function);
        string GetFunctionsAsString();
        void CopyFrom(ISchDataPinFunctions other);
        IReadOnlyList<string> GetValues();
    }
}
