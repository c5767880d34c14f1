/*
 * Draws a table chart whose table control is handled entirely by an external callback: every table
 * operation TDrawExternalTableChart requires is forwarded unchanged to an IMeasTableCallback.
 * Control handles and device contexts pass through as IntPtr values without being inspected here.
 */
using System;

namespace SimView
{
    public class TDrawMeasTableChart : TDrawExternalTableChart
    {
        SDFInterfaces.IMeasTableCallback callback;
        private SDFInterfaces.IMeasTableCallback Callback
        {
            get
            {
                // Looked up lazily on first use and cached; if GetBaseTableCallback returns
                // something that is not an IMeasTableCallback the field stays null and the lookup
                // repeats on the next access.
                if (callback == null) callback = GetBaseTableCallback() as SDFInterfaces.IMeasTableCallback;
                return callback;
            }
        }

        protected override IntPtr CreateTable(IntPtr argHwndParent)
        {
            return Callback.CreateTable(argHwndParent);
        }
        protected override bool IsTableValid(IntPtr argControl, IntPtr argHwndParent)
        {
            return Callback.IsTableValid(argControl, argHwndParent);
        }
        protected override void SetTableChart(IntPtr argControl, SDFInterfaces.IChart argChart)
        {
            Callback.SetTableChart(argControl, argChart);
        }
        protected override void UpdateTableSize(IntPtr argControl)
        {
            Callback.UpdateTableSize(argControl);
        }
        protected override void SetTableColor(IntPtr argControl, uint argBgColor, uint argForeColor)
        {
            Callback.SetTableColor(argControl, argBgColor, argForeColor);
        }
        protected override void ShowTable(IntPtr argControl, bool argShow)
        {
            Callback.ShowTable(argControl, argShow);
        }
        protected override void DrawTableToPrinterDC(IntPtr argControl, IntPtr argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
        {
            Callback.DrawTableToPrinterDC(argControl, argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
        }
        protected override int GetTablePageCount(IntPtr argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            return Callback.GetTablePageCount(argControl, argWidth, argHeight, argDpiX, argDpiY);
        }
    }
}
