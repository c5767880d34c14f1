/*
 * Extends the stack-primitive comparison for pads. It reports the kind "Pad" and takes display
 * text from Helper. Pads are keyed by their handle, or by Helper.GetFullName when the handle is
 * empty. A "Plated" flag is added to the properties the base class registers.
 */
using System;
using TeldeZa.PcbObjectModel.Context;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison
{
    // ReSharper disable once UnusedTypeParameter
    internal class PadComparer<TObj> : StackPrimitiveComparer<TObj> where TObj : ICMP_Pad
    {
        public PadComparer(Comparer comparer, IPcbObjectModelContext context, bool registerProperties = true)
          : base(comparer, context, registerProperties)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "Pad";
        }

        protected override string GetDisplayText(TObj obj)
        {
            return Helper.GetDisplayText(obj);
        }

        protected override string GetHandle(TObj obj)
        {
            // Unlike the layer and substack keys, the handle is used as is, with no case folding.
            return !string.IsNullOrEmpty(obj.GetHandle()) ? obj.GetHandle() : Helper.GetFullName(obj);
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<Boolean>("Plated", obj => obj.GetIsPlated());
        }
    }
}
