/*
 * Canvas subclass whose only member is a mouse-wheel override that passes straight to the base
 * Canvas handler, so wheel input behaves as on a plain Canvas.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using PDNA.Common;
using System.Windows.Controls;
using System.Windows.Input;
using PDNA.DataModel.DesignMappers;
using PDNA.Services;
using PDNAnalyzer.Source_Code.Report;
using System.Windows;
using PDNAnalyzer.Source_Code.PropertyTweaker;
using PDNA.Services.Scheme3D;
using System.Windows.Forms.Integration;
using System.Windows.Threading;

namespace PDNAnalyzer.WPF
{
    class PdnaCanvas : Canvas
    {
        /// <summary>
        /// Calls only the base handler and adds no behaviour of its own.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
        }
    }
}
