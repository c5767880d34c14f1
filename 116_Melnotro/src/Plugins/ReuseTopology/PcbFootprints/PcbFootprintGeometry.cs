using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Melnotro.Plugins.ReuseTopology.PcbPrimitives;

namespace Melnotro.Plugins.ReuseTopology.PcbFootprints
{
    // Static geometry is without any placement, defined from [0;0] (top left corner) and rotated to Rotation 0 ("NOTop" to be specific)
    public class PcbFootprintGeometry
    {
        /// <summary>
        /// Builds pad geometry normalised to rotation 0 and then turned by the given rotation, so
        /// each pad location is relative to the footprint's own minimum corner and no board
        /// placement remains. Throws if the component has no pads, since Min runs on an empty
        /// sequence.
        /// </summary>
        public PcbFootprintGeometry(PcbComponent pcbComponent, int rotation)
        {
            this.Component = pcbComponent;
            this.Rotation = rotation;

            // Keyed by pad, so two pads that compare equal as PcbPad would make ToDictionary
            // throw.
            this.Pads = pcbComponent.Pads.Select(x =>
                new PcbPadGeometry(x,
                    new Point(x.Primitive.GetState_XLocation(), x.Primitive.GetState_YLocation()), 
                    x.Primitive.GetState_Rotation()
                )
            ).ToDictionary(x => x.Pad, x => x); ;

            // Rotate characteristics helper point
            Point characteristicPoint = new Point(
                -this.Pads.Values.Min(p => p.Location.X),
                -this.Pads.Values.Min(p => p.Location.Y)
            );

            // Rotate the component to "NoTop" orientation
            foreach (PcbPadGeometry p in this.Pads.Values)
            {
                // Location based of the characteristic point + rotate it to "NoTop" rotation
                p.Location = p.Location.MoveByAndRotate(characteristicPoint, -pcbComponent.Primitive.GetState_Rotation());

                // Rotate pad
                if(pcbComponent.Primitive.GetState_Layer() == RT_PCB.TV6_Layer.eBottomLayer)
                {
                    // A bottom-side part is viewed mirrored, so its placement rotation is added
                    // back instead of subtracted before the flip below.
                    p.Rotation += pcbComponent.Primitive.GetState_Rotation();
                }
                else
                {
                    p.Rotation -= pcbComponent.Primitive.GetState_Rotation();
                }

                // Mirror it along X axis
                if (pcbComponent.Primitive.GetState_Layer() == RT_PCB.TV6_Layer.eBottomLayer)
                {
                    // Flipping Y mirrors bottom-layer pads to the top view; the extra 180 degrees
                    // keeps the pad rotation consistent with that flip.
                    p.Location = new Point(p.Location.X, -p.Location.Y);
                    p.Rotation -= 180;
                }
            }

            // Rotate characteristics helper point
            characteristicPoint = new Point(
                -this.Pads.Values.Min(p => p.Location.X),
                -this.Pads.Values.Min(p => p.Location.Y)
            );

            // Rotate it to target rotation
            foreach (PcbPadGeometry p in this.Pads.Values)
            {
                // Location based of the characteristic point + rotate it to the specified rotation
                p.Location = p.Location.MoveByAndRotate(characteristicPoint, rotation);

                // Rotate pad
                p.Rotation += rotation;
            }

            // Rotate characteristics helper point
            characteristicPoint = new Point(
                -this.Pads.Values.Min(p => p.Location.X),
                -this.Pads.Values.Min(p => p.Location.Y)
            );

            // Move it to the [0;0].
            foreach (PcbPadGeometry p in this.Pads.Values)
            {
                // Location based of the characteristic point + rotate it to the specified rotation
                p.Location = p.Location.MoveByAndRotate(characteristicPoint, 0);
                // Only this constructor normalises pad rotation; angles built up over the steps
                // above could otherwise leave the usual range.
                p.Rotation = p.Rotation.NormalizeAngle();
            }
        }

        /// <summary>
        /// Derives a turned copy from an already normalised geometry; the rotation given is added
        /// to the source's Rotation, so turning a 0 geometry by 180 gives Rotation 180.
        /// </summary>
        public PcbFootprintGeometry(PcbFootprintGeometry pcbFootprintGeometry, int rotation)
        {
            this.Component = pcbFootprintGeometry.Component;
            this.Rotation = pcbFootprintGeometry.Rotation;

            // New pad geometry objects are made so that turning this copy leaves the source pads
            // unchanged.
            this.Pads = pcbFootprintGeometry.Pads.Values.Select(x =>
                new PcbPadGeometry(x.Pad, x.Location, x.Rotation)
            ).ToDictionary(x => x.Pad, x => x); ;

            // Rotate characteristics helper point
            Point characteristicPoint = new Point(
                -this.Pads.Values.Min(p => p.Location.X),
                -this.Pads.Values.Min(p => p.Location.Y)
            );

            // Rotate the component to target rotation
            foreach (PcbPadGeometry p in this.Pads.Values)
            {
                // Location based of the characteristic point + rotate it to the specified rotation
                p.Location = p.Location.MoveByAndRotate(characteristicPoint, rotation);

                // Rotate pad
                p.Rotation += rotation;
            }

            // Set after the pads are turned; the mapping uses this value to tell the identity case
            // apart from a turned one.
            this.Rotation += rotation;

            // Rotate characteristics helper point
            characteristicPoint = new Point(
                -this.Pads.Values.Min(p => p.Location.X),
                -this.Pads.Values.Min(p => p.Location.Y)
            );

            // Move it to the [0;0].
            foreach (PcbPadGeometry p in this.Pads.Values)
            {
                // Location based of the characteristic point + rotate it to the specified rotation
                p.Location = p.Location.MoveByAndRotate(characteristicPoint, 0);
            }
        }

        public PcbComponent Component { get; private set; }
        public int Rotation { get; private set; }

        /// <summary>
        /// Each pad location is measured from the footprint's minimum X and Y, so at least one pad
        /// sits on each axis at 0.
        /// </summary>
        public IDictionary<PcbPad, PcbPadGeometry> Pads { get; set; }
    }
}
