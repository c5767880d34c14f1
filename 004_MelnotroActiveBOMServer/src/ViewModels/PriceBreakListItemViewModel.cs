using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// One line of a supplier row's price break list: a price break, or a command line that shows
    /// more or fewer of them.
    /// </summary>
    public abstract class PriceBreakListItemViewModel
    {
        protected PriceBreakListItemViewModel(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }

    /// <summary>
    /// A price break: its text ("10 @ $0.25") and unit price.
    /// </summary>
    public class PriceBreakViewModel : PriceBreakListItemViewModel
    {
        public PriceBreakViewModel(string text, double unitPrice) : base(text)
        {
            UnitPrice = unitPrice;
        }

        public double UnitPrice { get; }
    }

    /// <summary>
    /// A line of the list that runs an action when clicked ("Show more", "Show less").
    /// </summary>
    public class PriceBreakListCommandItemViewModel : PriceBreakListItemViewModel
    {
        public PriceBreakListCommandItemViewModel(string text, Action action) : base(text)
        {
            Command = new SimpleCommand(action);
        }

        public ICommand Command { get; }
    }
}
