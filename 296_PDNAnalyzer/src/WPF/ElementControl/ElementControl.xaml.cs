/*
 * Kinds of circuit element that a WPF element control can represent.
 */
using Melnotro.SDK.Common;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF.ViewModel;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.ElementControl
{
    public enum ElementKind
    {
        Battery,
        Resister,
        Vrm,
        Diode,
        CurrentSink
    }
}
