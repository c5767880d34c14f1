/*
 * Places a virtual parameter beside a wire's longest segment. The snap line starts at the
 * segment's centre, and the label is offset from that centre according to the segment's direction.
 * Create builds a fresh data object tied to the given container's data object and initializes the
 * wrapper before returning it.
 */
using Melnotro.Sch.DataModel.Objects;
using rt_basic;
using Rt_Schematic;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects.VirtualParameters
{
    /// <summary>
    /// A specific virtual parameter for wire.
    /// </summary>
    internal class SchWireVirtualParameter : SchVirtualParameter
    {
        protected SchWireVirtualParameter(SchBasicContainer owner, SchDataVirtualParameter dataObject) : base(owner, dataObject)
        {
        }

        /// <summary>
        /// Creates a new instance of class SchWireVirtualParameter.
        /// </summary>
        public static SchWireVirtualParameter Create(SchBasicContainer container)
        {
            SchDataVirtualParameter dataObject = new SchDataVirtualParameter(null, TObjectId.eVirtualParameter);
            dataObject.SetOwnerContainer(container?.DataObject);
            dataObject.SetInContainer(container != null);
            SchWireVirtualParameter schWireVirtualParameter = new SchWireVirtualParameter(container, dataObject);
            schWireVirtualParameter.Init();
            return schWireVirtualParameter;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchBasicContainer);
        }

        protected override TLocation GetBeginSnapPoint()
        {
            (TLocation start, TLocation end) = (Owner as SchWire).FindLongestSegment();
            return GeomUtils.CalculateCenter(start, end);
        }

        protected override TLocation CalculateLocation()
        {
            if (!(Owner is SchWire schWire))
            {
                return GetState_Location();
            }

            (TLocation start, TLocation end) = schWire.FindLongestSegment();
            TLocation result = GeomUtils.CalculateCenter(start, end);
            // For a vertical segment, the label's right edge ends GapSize left of the centre. For
            // a horizontal segment, the label sits GapSize above the centre.
            if (start.X == end.X)
            {
                result.X -= (TextLabel.GetState_XSize() + GapSize);
            }
            else if (start.Y == end.Y)
            {
                result.Y += GapSize;
            }
            else
            {
                // For a segment that is neither vertical nor horizontal, the label goes left when
                // start.X < end.X, flipped when start.Y > end.Y. Example: (0,0)→(10,10) puts it
                // left; (0,10)→(10,0) puts it right. Y is then raised by the gap minus the label
                // height.
                bool isLeft = start.X < end.X;
                if (start.Y > end.Y)
                {
                    isLeft = !isLeft;
                }

                result.X += (isLeft ? (-GapSize - TextLabel.GetState_XSize()) : GapSize);
                result.Y += GapSize - TextLabel.GetState_YSize();
            }

            return result;
        }
    }
}
