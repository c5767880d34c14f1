/*
 * Stands for a pull that has nothing to apply. It records whether there was no incoming design at
 * all. The inherited apply command does nothing, so only the base class's discard, which raises
 * CloseChanges, has an effect.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Panel.Properties;
using Melnotro.Designer.Mechatronic.Contracts.Analitycs;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Designer.Mechatronic.Utils;
using Melnotro.UI.Components;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class NoChangesPullChangesViewModel : PullChangesViewModel
    {
        public bool NoIncomingDesign { get; }

        public NoChangesPullChangesViewModel(bool noIncomingDesign)
        {
            NoIncomingDesign = noIncomingDesign;
        }

        /// <summary>
        /// The apply command is still enabled, because CanApplyChanges keeps its base value of
        /// true. Running it has no effect.
        /// </summary>
        protected override void OnApplyChanges()
        {
        }
    }
}
