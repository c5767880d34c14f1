/*
 * Maps symbol names, and their aliases, to LibSymbol objects, so that a lookup by either finds the
 * same instance.
 */
using System.Collections.Generic;

namespace KiCadLib.SCH
{
    internal class SchSymbolList : Dictionary<string, LibSymbol>
    {
        /// <summary>
        /// Returns false for a null symbol, an empty name or a name already present. Otherwise it
        /// stores the symbol and each alias not already taken, and still returns true when some
        /// aliases are skipped.
        /// </summary>
        public bool Add(LibSymbol symbol)
        {
            if (symbol == null || string.IsNullOrEmpty(symbol.Name))
            {
                return false;
            }

            if (this.ContainsKey(symbol.Name))
            {
                return false;
            }

            Add(symbol.Name, symbol);
            foreach (var alias in symbol.Alias)
            {
                if (!string.Equals(symbol.Name, alias) && !this.ContainsKey(alias))
                {
                    Add(alias, symbol);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null rather than throwing when the name is absent.
        /// </summary>
        public LibSymbol FindByName(string name)
        {
            if (TryGetValue(name, out LibSymbol symbol))
            {
                return symbol;
            }

            return null;
        }
    }
}
