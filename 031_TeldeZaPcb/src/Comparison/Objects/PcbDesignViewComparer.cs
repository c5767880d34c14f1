/*
 * Compares design view viewports by registering their location, scale, rectangle, mirroring, title
 * text and font, document path, visibility and visible layers, mostly through comparers and
 * converters supplied by the parent. Both the display name and the DocumentPath property are read
 * from the embedded board's relative document path.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using RT_PCB;
using System.Text;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbDesignViewComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj : IPCB_Viewport
    {
        public PcbDesignViewComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }
        protected override string GetKind(TObj obj) => "DesignView";
        protected override string GetDisplayKind(TObj obj) => "Design View";
        protected override string GetDisplayName(TObj obj) => (obj as IPCB_EmbeddedBoard).GetState_RelativeDocumentPath();
        /// <summary>
        /// Joins the IDs of the visible layers with single spaces, so layer IDs 1, 2 and 32 give "1
        /// 2 32". A null list from the helper gives null, and an empty list gives an empty string.
        /// </summary>
        private string GetVisibleLayersMetadata(IPCB_Viewport designView)
        {
            var layers = EdpHelper.GetVisibleLayersAsList(designView);
            if (layers is null)
                return null;

            StringBuilder sb = new StringBuilder();
            foreach (var layer in layers)
            {
                if (sb.Length > 0)
                    sb.Append(" ");
                sb.Append(layer.ID.ToString());
            }
            return sb.ToString();
        }

        public override void RegisterProperties()
        {
            // Location is registered on the primitive interface and shown as absolute X and Y
            // taken from PcbLocation.
            RegisterProperty<IPCB_Primitive>("Location", obj => (IPCB_Primitive)obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter, obj => DiffHelper.GetLocationStrFromCoord(PcbLocation.GetAbsX((IPCB_Primitive)obj), PcbLocation.GetAbsY((IPCB_Primitive)obj)));
            RegisterProperty("Scale", obj => obj.GetState_Scale(), Parent.ScaleComparer, Parent.ScaleConverter);
            RegisterProperty("Rect", obj => obj.GetState_ViewportRect(), Parent.CoordRectComparer, Parent.CoordRectConverter, obj => DiffHelper.GetRectStr(obj.GetState_ViewportRect()));
            RegisterProperty("Mirrored", obj => obj.GetState_Mirror());
            RegisterProperty("ViewportTitle", obj => obj.GetState_ViewportTitle());
            RegisterProperty("FontName", obj => obj.GetState_TitleFontName());
            RegisterProperty("FontColor", obj => obj.GetState_TitleFontColor());
            RegisterProperty("TextHeight", obj => obj.GetState_TitleFontSize(), Parent.SizeComparer, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_TitleFontSize()));
            RegisterProperty("DocumentPath", obj => (obj as IPCB_EmbeddedBoard).GetState_RelativeDocumentPath());
            RegisterProperty("Visible", obj => obj.GetState_ViewportVisible());

            // Visible layers are compared as whole viewports, and their metadata is the
            // space-separated list of layer IDs. The final delegate returns true when either view
            // has no child board.
            RegisterProperty("VisibleLayers", obj => (IPCB_Viewport)obj, Parent.DesignViewVisibleLayersComparer, 
                Parent.DesignViewVisibleLayersConverter, obj => GetVisibleLayersMetadata((IPCB_Viewport) obj),
                    (obj1, obj2) => obj1.GetState_ChildBoard() == null || obj2.GetState_ChildBoard() == null);
        }
    }
}
