/*
 * Captures a drill pair's start layer, stop layer and drill type from either of two board
 * interfaces into a private struct. It gives the wrapper value equality that ignores which end is
 * the start and which is the stop. Both constructors fill the same three fields, so a wrapper
 * built from one interface can equal one built from the other. GetHashCode is consistent with that
 * equality, which makes the type usable as a hash key.
 */
using RT_PCB;
using System;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.HealthChecker.HealthChecks.Common
{
    public class DrillPairWrapper: IEquatable<DrillPairWrapper>
    {
        private readonly DrillPairData data;
        private struct DrillPairData
        {
            public Basic.TV7_Layer StartLayer;
            public Basic.TV7_Layer StopLayer;
            public TDrillLayerPairType Type;
        }

        /// <summary>
        /// Two null operands compare equal, and a null left side against a non-null right side is
        /// unequal; every other case goes to Equals.
        /// </summary>
        public static bool operator == (DrillPairWrapper lhs, DrillPairWrapper rhs)
        {
            if (ReferenceEquals(lhs, null))
                return ReferenceEquals(rhs, null) ? true : false;
            return lhs.Equals(rhs);
        }

        public static bool operator != (DrillPairWrapper lhs, DrillPairWrapper rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DrillPairWrapper);
        }

        /// <summary>
        /// Layer ids come straight from the info object, and the type is derived by
        /// GetDrillPairType.
        /// </summary>
        public DrillPairWrapper(IDrillPairInfo argDrillPairInfo)
        {
            if (argDrillPairInfo == null) throw new ArgumentNullException(nameof(argDrillPairInfo));

            data.StartLayer = argDrillPairInfo.GetState_StartLayerId();
            data.StopLayer = argDrillPairInfo.GetState_StopLayerId();
            data.Type = GetDrillPairType(argDrillPairInfo);
        }

        /// <summary>
        /// Both layer objects must be non-null; their V7 layer ids are stored, along with the type
        /// the pair itself reports.
        /// </summary>
        public DrillPairWrapper(IPCB_DrillLayerPair argDrillLayerPair)
        {
            if (argDrillLayerPair == null) throw new ArgumentNullException(nameof(argDrillLayerPair));

            var start = argDrillLayerPair.GetState_StartLayer();
            if (start == null) throw new ArgumentNullException("start");

            var stop = argDrillLayerPair.GetState_StopLayer();
            if (stop == null) throw new ArgumentNullException("stop");

            data.StartLayer = start.V7_LayerID();
            data.StopLayer = stop.V7_LayerID();
            data.Type = argDrillLayerPair.GetState_DrillLayerPairType();
        }

        public bool Equals(DrillPairWrapper argDrillPair)
        {
            if (argDrillPair == (DrillPairWrapper)null)
                return false;

            if (ReferenceEquals(this, argDrillPair))
                return true;

            if (data.Type != argDrillPair.data.Type)
                return false;

            if ((data.StartLayer.Equals(argDrillPair.data.StartLayer)) && (data.StopLayer.Equals(argDrillPair.data.StopLayer)))
                return true;

            // Reversed ends also match, so a regular pair from A to B equals a regular pair from B
            // to A, while a back-drill pair from A to B was already rejected by the type check
            // above.
            if ((data.StartLayer.Equals(argDrillPair.data.StopLayer)) && (data.StopLayer.Equals(argDrillPair.data.StartLayer)))
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            // The hash ignores the layer order, so reversed pairs that Equals treats as equal
            // hash the same.
            unchecked
            {
                return ((data.StartLayer.GetHashCode() ^ data.StopLayer.GetHashCode()) * 397) ^ data.Type.GetHashCode();
            }
        }

        /// <summary>
        /// Micro-via wins when both flags are set, and a pair with neither flag counts as regular.
        /// </summary>
        private TDrillLayerPairType GetDrillPairType(IDrillPairInfo argDrillPairInfo)
        {
            if (argDrillPairInfo.GetState_IsMicroVia())
                return TDrillLayerPairType.MicroViaDrill;

            if (argDrillPairInfo.GetState_IsBackDrill())
                return TDrillLayerPairType.Backdrill;

            return TDrillLayerPairType.Regular;
        }
    }
}
