/*
 * Compares XSignals, which are pin pairs, by name, color, lengths and pins, and can attach JSON
 * metadata that describes the signal. Lengths are cast to int and go through the parent's size
 * comparer and converter. Pins are compared by descriptor strings, while their unique IDs are kept
 * as metadata, and both lists are built by GetPinsInfo.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbXSignalComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbObjectComparer<TObj>(parent, context) where TObj : IPCB_PinPair
    {
        protected override string GetKind(TObj obj) => "XSignal";
        protected override string GetDisplayKind(TObj obj) => "XSignal";
        protected override string GetName(TObj obj) => obj.GetState_Name();
        protected override string GetHandle(TObj obj) => PcbHandles.GetHandle(obj as IPCB_Primitive, false);

        /// <summary>
        /// Returns null when the parent's AddXSignalMetadata flag is off or both objects are null.
        /// Otherwise it serializes the pin names and the three lengths, converted from coordinates
        /// to mils, as JSON.
        /// </summary>
        protected override string GetMetadata(TObj obj1, TObj obj2)
        {
            if (!Parent.AddXSignalMetadata)
                return null;

            // Uses obj2 and falls back to obj1 only when obj2 is null.
            var xsignal = (IPCB_PinPair)obj2 ?? (IPCB_PinPair)obj1;
            if (xsignal is null)
                return null;

            var data = new PcbXSignalMetadata
            {
                PinNames = GetPinNames(xsignal),
                Length = MathHelper.CoordToMil(xsignal.GetState_Length()),
                RoutedLength = MathHelper.CoordToMil(xsignal.GetState_RoutedLength()),
                UnroutedLength = MathHelper.CoordToMil(xsignal.GetState_UnroutedLength())
            };

            return JsonConvert.SerializeObject(data);
        }

        private string GetPinNames(IPCB_PinPair xsignal)
            => GetPinsInfo(xsignal, i => xsignal.GetState_PinDescriptorString(i));

        private string GetPinUniqueIds(IPCB_PinPair xsignal)
            => GetPinsInfo(xsignal, i => xsignal.GetState_PinUniqueId(i));

        /// <summary>
        /// Collects one string per pin index, from 0 up to the pin count minus one, and joins them
        /// with ", ". For example, pins "U1-1" and "U2-3" give "U1-1, U2-3".
        /// </summary>
        private string GetPinsInfo(IPCB_PinPair xsignal, Func<int, string> getInfoFunc)
        {
            var infos = new List<string>();
            var pinsCount = xsignal.GetState_PinsCount();
            for (int i = 0; i < pinsCount; i++)
                infos.Add(getInfoFunc(i));
            // Returns null instead of a run of separators when every entry is null or empty. It
            // also returns null with zero pins, because All is true for an empty list.
            if (infos.All(s => string.IsNullOrEmpty(s)))
                return null;

            return string.Join(", ", infos);
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty("Name", obj => obj.GetState_Name());
            RegisterProperty("Color", obj => obj.GetState_Color());
            RegisterProperty("OverrideColor", obj => obj.GetState_OverrideColorForDraw());
            // Each length getter is cast to int before it is compared and formatted, so any
            // fractional part is dropped.
            RegisterProperty("Length", obj => (int)obj.GetState_Length(), Parent.SizeComparer, Parent.SizeConverter, obj => ((int)obj.GetState_Length()).GetSizeStrFromCoord());
            RegisterProperty("RoutedLength", obj => (int)obj.GetState_RoutedLength(), Parent.SizeComparer, Parent.SizeConverter, obj => ((int)obj.GetState_RoutedLength()).GetSizeStrFromCoord());
            RegisterProperty("UnroutedLength", obj => (int)obj.GetState_UnroutedLength(), Parent.SizeComparer, Parent.SizeConverter, obj => ((int)obj.GetState_UnroutedLength()).GetSizeStrFromCoord());
            RegisterProperty("PinPackageLength", obj => (int)obj.GetState_PinPackageLength(), Parent.SizeComparer, Parent.SizeConverter, obj => ((int)obj.GetState_PinPackageLength()).GetSizeStrFromCoord());
            // Pins use no custom comparer or converter, so the joined descriptor strings are
            // compared directly. The joined unique IDs are stored only as metadata.
            RegisterProperty("Pins", obj => GetPinNames(obj as IPCB_PinPair), null, null, obj => GetPinUniqueIds(obj as IPCB_PinPair));
        }
    }
}
