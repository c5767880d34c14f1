/*
 * Describes embedded board primitives as a set of named properties so the comparison framework can
 * diff two boards property by property. Each property is a value extractor, with an optional
 * comparer and converter, plus a text form used as metadata. Margins and spacings are read through
 * helpers that open the child document before reading, so these values may trigger that open
 * several times, once for the value and once for the metadata. The column and row margins are
 * skipped whenever either side lacks a child board.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbEmbeddedBoardComparer<TObj>
        : PcbPrimitiveComparer<TObj>
        where TObj : IPCB_EmbeddedBoard
    {
        public PcbEmbeddedBoardComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj) => "EmbeddedBoard";

        protected override string GetDisplayKind(TObj obj) => "Embedded Board";
        protected override string GetDisplayName(TObj obj) => obj.GetState_RelativeDocumentPath();

        /// <summary>
        /// Opens the child document first so that the child board check runs after any loading;
        /// returns false when no child board is present afterwards.
        /// </summary>
        private bool HasChildBoard(TObj obj)
        {
            obj.OpenChildDocumentIfNeeded();
            return obj.GetState_ChildBoard() != null;
        }

        /// <summary>
        /// Each margin and spacing getter repeats the open-if-needed call because the property
        /// functions may run in any order, and any one of them may be the first to touch the child
        /// document.
        /// </summary>
        private int GetColMargin(TObj obj)
        {
            obj.OpenChildDocumentIfNeeded();
            return obj.GetState_ColMargin();
        }
        private int GetRowMargin(TObj obj)
        {
            obj.OpenChildDocumentIfNeeded();
            return obj.GetState_RowMargin();
        }
        private int GetColSpacing(TObj obj)
        {
            obj.OpenChildDocumentIfNeeded();
            return obj.GetState_ColSpacing();
        }
        private int GetRowSpacing(TObj obj)
        {
            obj.OpenChildDocumentIfNeeded();
            return obj.GetState_RowSpacing();
        }

        /// <summary>
        /// Does not call base.RegisterProperties(), unlike the fill and from-to comparers, so for
        /// embedded boards only the properties listed here are compared.
        /// </summary>
        public override void RegisterProperties()
        {
            // Location and Rotation pass the primitive itself as the value, so the shared
            // comparers work on absolute coordinates and angles, while the metadata is their
            // formatted text.
            base.RegisterProperty<IPCB_Primitive>("Location", obj => obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter, obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX(obj), PcbLocation.GetAbsY(obj)));
            base.RegisterProperty<IPCB_Primitive>("Rotation", obj => obj, Parent.PrimRotationComparer, Parent.PrimRotationConverter, obj => DiffHelper.GetAngleStrFromDeg(PcbRotation.GetAbsRotation(obj)));
            base.RegisterProperty("DocumentPath", obj => obj.GetState_RelativeDocumentPath());
            base.RegisterProperty("ColumnCount", obj => obj.GetState_ColCount());
            base.RegisterProperty("RowCount", obj => obj.GetState_RowCount());
            base.RegisterProperty("Mirrored", obj => obj.GetState_Mirror());
            // LinkLocation supplies a converter but no comparer, and records the origin mode's
            // ToString() as metadata.
            base.RegisterProperty("LinkLocation", obj => obj.GetState_OriginMode(), null, Parent.EmbeddedBoardOriginModeConverter, obj => obj.GetState_OriginMode().ToString());
            // The ignore function returns true if either board has no child board; for example,
            // when only obj1 has one, ColumnMargin is left out of the comparison.
            base.RegisterProperty("ColumnMargin",
                                   obj => GetColMargin(obj),
                                   Parent.SizeComparer, Parent.SizeConverter,
                                   getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(GetColMargin(obj)),
                                   getIgnoreInCompareFunc: (obj1, obj2) => !HasChildBoard(obj1) || !HasChildBoard(obj2));
            // RowSpacing and ColumnSpacing have no ignore function, so they are compared even when
            // a child board is missing on one side.
            base.RegisterProperty("RowSpacing",
                                   obj => GetRowSpacing(obj),
                                   Parent.SizeComparer, Parent.SizeConverter,
                                   getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(GetRowSpacing(obj)));
            base.RegisterProperty("ColumnSpacing", obj => GetColSpacing(obj),
                                   Parent.SizeComparer, Parent.SizeConverter,
                                   getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(GetColSpacing(obj)));
            base.RegisterProperty("RowMargin",
                                   obj => GetRowMargin(obj),
                                   Parent.SizeComparer, Parent.SizeConverter,
                                   getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(GetRowMargin(obj)),
                                   getIgnoreInCompareFunc: (obj1, obj2) => !HasChildBoard(obj1) || !HasChildBoard(obj2));

            // The transmit flags are registered with only an extractor, so no size comparer or
            // converter is given for them.
            base.RegisterProperty("TransmitDrillTable", obj => obj.GetState_TransmitDrillTable());
            base.RegisterProperty("TransmitLayerStackTable", obj => obj.GetState_TransmitLayerStackTable());
            base.RegisterProperty("TransmitDimensions", obj => obj.GetState_TransmitDimensions());
            base.RegisterProperty("TransmitBoardShape", obj => obj.GetState_TransmitBoardShape());
        }
    }
}
