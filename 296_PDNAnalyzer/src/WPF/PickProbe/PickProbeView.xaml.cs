/*
 * Delegate type for mouse hook events. It takes the sender and MouseHookEventArgs and returns a
 * bool.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Interop.DXP;
using PDNA.DataModel;
using PDNAnalyzer.CommonControl;
using PDNAnalyzer.Interfaces.View;
using Melnotro.SDK.Server;
using PDNAnalyzer.Solver;
using PDNAnalyzer.WPF.Converters;
using WindowsApplication;
using PDNAnalyzer.WPF.ViewModel;

namespace PDNAnalyzer.WPF.PickProbe
{
    public delegate bool MouseHookEventHandler(Object sender, MouseHookEventArgs e);
}
