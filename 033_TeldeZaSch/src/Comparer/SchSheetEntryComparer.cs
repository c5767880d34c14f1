/*
 * Adds the name, distance from top, harness type, IO type and arrow kind of a sheet entry to the
 * graphical-object properties compared for sheet entries.
 */
using System;
using Rt_Schematic;

using TeldeZa.Contracts;

namespace TeldeZa.Sch.Comparer
{
    internal class SchSheetEntryComparer : SchGraphicalObjectComparer<ISch_SheetEntry>
    {
        public SchSheetEntryComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
        {
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<string>("Name", (obj) => obj.GetState_Name());
            // DistanceFromTop is the only integer here; the other values are strings or schematic
            // library types.
            RegisterProperty<int>("DistanceFromTop", (obj) => obj.GetState_DistanceFromTop());
            RegisterProperty<string>("HarnessType", (obj) => obj.GetState_HarnessType());
            RegisterProperty<TPortIO>("IOType", (obj) => obj.GetState_IOType());
            RegisterProperty<TArrowKind>("ArrowKind", (obj) => obj.GetState_ArrowKind());
        }
    }
}
