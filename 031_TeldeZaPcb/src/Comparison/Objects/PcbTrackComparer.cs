/*
 * Track comparison setup: tracks are labelled by kind and displayed by their two endpoints. They
 * also turn on solder mask, paste mask and keep-out comparison. Width, start and end are added to
 * the properties the primitive base registers.
 */
using TeldeZa.Helpers;
using System;
using System.Drawing;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbTrackComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_Track
    {
        public PcbTrackComparer(PcbComparer parent, Contracts.IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "Track";

        /// <summary>
        /// Formats each endpoint with the parent's coordinate-point converter under the current
        /// context and joins the two with a hyphen, so a track running from (0,0) to (100,0) reads
        /// as formatted start, "-", formatted end.
        /// </summary>
        protected override string GetDisplayLocation(TObj obj)
        {
            Point start = new(obj.GetState_X1(), obj.GetState_Y1());
            Point end = new(obj.GetState_X2(), obj.GetState_Y2());
            return Parent.CoordPointConverter.ToString(start, Context) + "-" + Parent.CoordPointConverter.ToString(end, Context);
        }

        protected override bool CompareSolderMaskExpansion => true;

        protected override bool ComparePasteMaskExpansion => true;

        protected override bool CompareIsKeepOut => true;

        /// <summary>
        /// The base registrations run first, so inherited properties stay registered. Each
        /// registration here passes a getter, the parent's comparer and converter, and a function
        /// that builds the metadata string from the raw coordinates.
        /// </summary>
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty("Width", obj => obj.GetState_Width(),
                Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()));
            RegisterProperty("Start", obj => new Point(obj.GetState_X1(), obj.GetState_Y1()),
                Parent.CoordPointComparer, Parent.CoordPointConverter, obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_X1(), obj.GetState_Y1()));
            RegisterProperty("End", obj => new Point(obj.GetState_X2(), obj.GetState_Y2()),
                Parent.CoordPointComparer, Parent.CoordPointConverter, obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_X2(), obj.GetState_Y2()));
        }
    }
}
