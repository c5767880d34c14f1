/*
 * Brackets drawing onto a device context that may carry a scaled mapping. BeginGdiPlusDrawing
 * records the window and viewport setup and the map mode, saves the DC, and switches to MM_TEXT
 * with zero origins. EndGdiPlusDrawing puts everything back. PresentView runs a view's PresentToDC
 * between the two, restoring in finally even if painting throws.
 */
using WindowsApi;
using System;
using System.Drawing;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class MetafileUtils
    {
        /// <summary>
        /// Every out value must be handed back unchanged to EndGdiPlusDrawing, and the SaveDC here
        /// pairs with its RestoreDC(dc, -1).
        /// </summary>
        public static void BeginGdiPlusDrawing(IntPtr dc, out Point saveWindowOrg, out Size saveWindowExt,
            out Point saveViewPortOrg, out Size saveViewPortExt, out int saveMode)
        {
            WinApi.GetWindowOrgEx(dc, out saveWindowOrg);
            WinApi.GetWindowExtEx(dc, out saveWindowExt);
            WinApi.GetViewportOrgEx(dc, out saveViewPortOrg);
            WinApi.GetViewportExtEx(dc, out saveViewPortExt);
            WinApi.SaveDC(dc);
            saveMode = WinApi.GetMapMode(dc);
            WinApi.SetMapMode(dc, WinApi.MM_TEXT);
            WinApi.SetWindowOrgEx(dc, 0, 0);
            WinApi.SetViewportOrgEx(dc, 0, 0);
        }

        public static void EndGdiPlusDrawing(IntPtr dc, Point saveWindowOrg, Size saveWindowExt, Point saveViewPortOrg, Size saveViewPortExt, int saveMode)
        {
            // GetMapMode returns 0 on failure, so a zero mode is not written back.
            if (saveMode != 0)
                WinApi.SetMapMode(dc, saveMode);

            WinApi.SetWindowOrgEx(dc, saveWindowOrg.X, saveWindowOrg.Y);
            WinApi.SetWindowExtEx(dc, saveWindowExt.Width, saveWindowExt.Height);
            WinApi.SetViewportOrgEx(dc, saveViewPortOrg.X, saveViewPortOrg.Y);
            WinApi.SetViewportExtEx(dc, saveViewPortExt.Width, saveViewPortExt.Height);
            WinApi.RestoreDC(dc, -1);
        }

        public static void PresentView(IntPtr dc, ISCH_GraphicalViewInterface view, Basic.TCoordRect virtualRect)
        {
            Point saveWindowOrg, saveViewPortOrg;
            Size saveWindowExt, saveViewPortExt;
            int saveMode;

            BeginGdiPlusDrawing(dc, out saveWindowOrg, out saveWindowExt, out saveViewPortOrg, out saveViewPortExt, out saveMode);
            try
            {
                var viewPortSize = new rt_basic.TRect();
                // The viewport extent can be negative, so the rectangle is normalised to the
                // smaller edge plus the absolute size. Origin X 100 with width -400 gives Left
                // -300 and Right 100.
                viewPortSize.Left = Math.Min(saveViewPortOrg.X, saveViewPortOrg.X + saveViewPortExt.Width);
                viewPortSize.Top = Math.Min(saveViewPortOrg.Y, saveViewPortOrg.Y + saveViewPortExt.Height);
                viewPortSize.Right = Math.Min(saveViewPortOrg.X, saveViewPortOrg.X + saveViewPortExt.Width) + Math.Abs(saveViewPortExt.Width);
                viewPortSize.Bottom = Math.Min(saveViewPortOrg.Y, saveViewPortOrg.Y + saveViewPortExt.Height) + Math.Abs(saveViewPortExt.Height);

                // The virtual rectangle is widened on each side in proportion to the viewport's
                // offset. A virtual width of 1000, viewport Left 100 and viewport width 400 give
                // padx 250.
                var padx = (int)Math.Round((virtualRect.x2 - virtualRect.x1) * (viewPortSize.Left / ((double)(viewPortSize.Right - viewPortSize.Left))));
                var pady = (int)Math.Round((virtualRect.y2 - virtualRect.y1) * (viewPortSize.Top / ((double)(viewPortSize.Bottom - viewPortSize.Top))));
                view.PresentToDC(dc, viewPortSize, virtualRect.x1 - padx, virtualRect.y1 - pady, virtualRect.x2 + padx, virtualRect.y2 + pady);
            }
            finally
            {
                EndGdiPlusDrawing(dc, saveWindowOrg, saveWindowExt, saveViewPortOrg, saveViewPortExt, saveMode);
            }
        }
    }
}
