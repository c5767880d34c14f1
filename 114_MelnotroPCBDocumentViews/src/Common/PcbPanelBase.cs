/*
 * Base panel whose XAML child content goes into its Content property.
 */
using System.Windows.Markup;
using Melnotro.Views.Common;

namespace Melnotro.PCB.DocumentViews.Common
{
    [ContentProperty("Content")]
    public class PcbPanelBase : BasePanel
    {
    }
}
