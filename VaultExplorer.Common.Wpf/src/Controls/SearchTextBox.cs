using System.Windows.Controls;

namespace VaultExplorer.Common.Wpf.Controls
{
    /// <summary>
    /// The search box of an aspect's title bar (the aspect views give it only its look).
    /// </summary>
    public class SearchTextBox : TextBox
    {
    }
}
