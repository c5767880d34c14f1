using System;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// The view model of a settings section: its model and the view models of its available blocks.
    /// </summary>
    public interface IConfigurableSectionViewModel : IDisposable
    {
        string Name { get; }

        bool IsAvailable { get; }

        bool IsValid { get; }

        IConfigurableSection Model { get; }

        ObservableCollectionEx<IConfigurableSectionBlockViewModel> SettingsBlocks { get; }
    }

    /// <summary>The view model of a settings section of model type <typeparamref name="T"/>.</summary>
    public interface IConfigurableSectionViewModel<out T> : IConfigurableSectionViewModel where T : IConfigurableSection
    {
        new T Model { get; }
    }
}
