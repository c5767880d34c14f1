/*
 * Orders net names so that the preferred name sorts first. Net-label entries come before all
 * others. After that, plain names come before names made of N and an integer, and those N-numbered
 * names are ordered by their number rather than as text.
 */
using System;
using System.Collections.Generic;
using RT_CommonInterfaces;
using Rt_Schematic;

namespace Melnotro.Importers.Dratatia.DratatiaDesign.Annotation
{
    public class NetNameComparer : IComparer<(string Name, TObjectId ObjectId)>
    {
        public static NetNameComparer Instance { get; } = new();

        private bool TryGetNetNumber(string netName, out int netNumber)
        {
            netNumber = 0;
            if (string.IsNullOrEmpty(netName))
            {
                return false;
            }

            if (netName[0] != 'N')
            {
                return false;
            }

            // Everything after the leading N must parse as an int, so "N" alone or "NET1" fails
            // and is treated as a plain name.
            return int.TryParse(netName.AsSpan(1), out netNumber);
        }

        public int Compare(string x, string y)
        {
            var xIsNet = TryGetNetNumber(x, out int xNet);
            var yIsNet = TryGetNetNumber(y, out int yNet);
            if (xIsNet && !yIsNet)
            {
                return 1;
            }

            if (!xIsNet && yIsNet)
            {
                return -1;
            }

            if (xIsNet && yIsNet)
            {
                // Numeric order puts N3 before N12, the reverse of ordinal text order.
                return xNet.CompareTo(yNet);
            }

            return string.Compare(x, y, StringComparison.Ordinal);
        }

        public int Compare((string Name, TObjectId ObjectId) x, (string Name, TObjectId ObjectId) y)
        {
            // Object kind is checked before the names, so a net label wins whatever its name.
            if (x.ObjectId == TObjectId.eNetLabel && y.ObjectId != TObjectId.eNetLabel)
            {
                return -1;
            }

            if (x.ObjectId != TObjectId.eNetLabel && y.ObjectId == TObjectId.eNetLabel)
            {
                return 1;
            }

            return Compare(x.Name, y.Name);
        }
    }
}
