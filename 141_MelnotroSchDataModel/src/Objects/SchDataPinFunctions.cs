/*
 * Ordered list of function names that is created only on the first AddFunction or on CopyFrom from
 * a source that has one; until then the count, lookup and string methods treat it as empty and
 * GetValues returns null. Index-based access is 1-based, so GetFunction(1) returns the first
 * entry.
 */
using Melnotro.Sch.Interfaces.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataPinFunctions : ISchDataPinFunctions
    {
        private List<string> functions;
        private void Init()
        {
            if (functions == null)
            {
                functions = new List<string>();
            }
        }

        public void AddFunction(string functionName)
        {
            Init();

            functions.Add(functionName);
        }
        public void RemoveFunction(int index)
        {
            // Index is 1-based; with no list the comparison against a null count is false, so
            // nothing is removed.
            if (index <= functions?.Count)
            { 
                functions.RemoveAt(index - 1); 
            }
        }
        public void RemoveFunctionByName(string functionName)
        {
            // Matching here ignores case, whereas Contains below uses the list's default
            // comparison.
            functions?.RemoveAll(f => string.Equals(f, functionName, StringComparison.OrdinalIgnoreCase));
        }

        public void Clear()
        {
            functions?.Clear();
        }

        public string GetFunction(int index)
        {
            // Past the end, or with no list yet, this returns an empty string; e.g. with two
            // entries GetFunction(3) gives "".
            return index <= functions?.Count ? functions[index - 1] : string.Empty;
        }

        public int GetFunctionCount()
        {
            return functions?.Count ?? 0;
        }

        public bool Contains(string function)
        {
            return functions?.Contains(function) ?? false;
        }

        public string GetFunctionsAsString()
        {
            if(functions == null)
            {
                return string.Empty;
            }

            return string.Join(",", functions);
        }

        public void CopyFrom(ISchDataPinFunctions other)
        {
            // Only another SchDataPinFunctions is copied; any other implementation leaves this one
            // unchanged. A source with no list resets this one to no list.
            if (other is SchDataPinFunctions otherSPF)
            {
                if (otherSPF.functions == null)
                {
                    functions = null;
                }
                else
                {
                    Init();
                    functions.Clear();
                    functions.AddRange(otherSPF.functions);
                }
            }
        }

        public IReadOnlyList<string> GetValues()
        {
            // Returns the internal list itself, not a copy, and null when no list exists yet.
            return functions;
        }
    }
}
