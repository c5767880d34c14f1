/*
 * Compares PCB parameters by keying each one by its name, so the handle and the name are the same
 * string. Differences are reported through one registered Value property, and CreateDifference
 * also stores the parameter value on each difference.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using RT_Comparison.Interfaces;
using RT_PCB;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    /// <summary>
    /// Handles comparison of PCB parameters. Parameters are identified by their name.
    /// </summary>
    internal class PcbParameterComparer<TObj> : PcbObjectComparer<TObj> where TObj: IPCB_Parameter
    {
        public PcbParameterComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        // Handle identification 
        protected override string GetHandle(TObj obj)
        {
            // Parameters with equal names get the same handle, so the name alone decides which
            // objects are paired.
            return obj.GetName();
        }

        protected override string GetDisplayKind(TObj obj)
        {
            return "Parameter";
        }

        //  Identifying information 
        protected override string GetName(TObj obj)
        {
            return obj.GetName();
        }

        protected override string GetKind(TObj obj)
        {
            return "Parameter";
        }

        // Diff object creation 
        protected override ObjectDifference CreateDifference(TObj obj1, TObj obj2, TCMP_ChangesKind changesKind)
        {
            var difference = base.CreateDifference(obj1, obj2, changesKind);
            // Uses the second object's value first. It falls back to the first object's value when
            // obj2 is null or its value is null, as for a removed parameter; if both are null,
            // ObjectValue stays null.
            difference.ObjectValue = obj2?.GetValue() ?? obj1?.GetValue();
            return difference;
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty<string>("Value", obj => obj.GetValue());
        }
    }
}
