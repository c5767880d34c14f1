/*
 * Empty UserControl subclass with only a parameterless constructor.
 */
using System.Windows.Controls;
using Melnotro.Controls;

namespace Melnotro.Views.Common
{
    public class BasePanel : UserControl
    {
        public BasePanel() { }
    }
}
