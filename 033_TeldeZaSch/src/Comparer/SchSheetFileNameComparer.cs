/*
 * Compares sheet file-name text objects using only the properties the complex-text comparer base
 * registers, adding none of its own.
 */
using System;
using Rt_Schematic;

using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchSheetFileNameComparer : SchComplexTextComparer<ISch_SheetFileName>
    {
        public SchSheetFileNameComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
        }
    }
}
