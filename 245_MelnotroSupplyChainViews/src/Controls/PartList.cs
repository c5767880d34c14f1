using System.Windows.Controls;

namespace Melnotro.SupplyChain.Views.Controls
{
    /// <summary>
    /// The list of a component's parts (part choices and their supply) that the supply chain views host;
    /// its content comes from the view model it is bound to.
    /// </summary>
    public class PartList : UserControl
    {
    }
}
