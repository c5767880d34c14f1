/*
 * Draws a table chart whose table control is created and driven through an ISmokeTableCallback.
 * Each protected override receives a native control or window handle from the
 * TDrawExternalTableChart base and forwards the call unchanged to the callback. That covers
 * creation, validation, binding the chart, sizing, colours, showing, printing and page counting.
 * The callback is looked up lazily on first use.
 */
using System;
using SDFInterfaces;

namespace SimView
{
    public class TDrawSmokeTableChart : TDrawExternalTableChart
    {
        /// <summary>
        /// Cached callback. It is filled on first access to Callback.
        /// </summary>
        private ISmokeTableCallback callback;
        private ISmokeTableCallback Callback
        {
            // If the base callback is not an ISmokeTableCallback, the cast yields null and nothing
            // is cached. The lookup then runs again on the next access.
            get => callback ?? (callback = GetBaseTableCallback() as ISmokeTableCallback);
        }

        protected override nint CreateTable(nint argHwndParent)
        {
            return Callback.CreateTable(argHwndParent);
        }

        protected override bool IsTableValid(nint argControl, nint argHwndParent)
        {
            return Callback.IsTableValid(argControl, argHwndParent);
        }

        protected override void SetTableChart(nint argControl, IChart argChart)
        {
            Callback.SetTableChart(argControl, argChart);
        }

        protected override void UpdateTableSize(nint argControl)
        {
            Callback.UpdateTableSize(argControl);
        }

        protected override void SetTableColor(nint argControl, uint argBgColor, uint argForeColor)
        {
            Callback.SetTableColor(argControl, argBgColor, argForeColor);
        }

        protected override void ShowTable(nint argControl, bool argShow)
        {
            Callback.ShowTable(argControl, argShow);
        }

        protected override void DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
        {
            Callback.DrawTableToPrinterDC(argControl, argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
        }

        protected override int GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            return Callback.GetTablePageCount(argControl, argWidth, argHeight, argDpiX, argDpiY);
        }
    }
}
