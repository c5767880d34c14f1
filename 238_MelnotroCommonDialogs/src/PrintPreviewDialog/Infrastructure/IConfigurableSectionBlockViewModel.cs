using System;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// The view model of a settings block: read from its model and repository on Initialize,
    /// refreshed on Invalidate.
    /// </summary>
    public interface IConfigurableSectionBlockViewModel : IDisposable
    {
        string Name { get; }

        bool IsAvailable { get; }

        bool IsValid { get; }

        IConfigurableSectionBlock Model { get; }

        void Initialize();

        void Invalidate();
    }

    /// <summary>The view model of a settings block of model type <typeparamref name="T"/>.</summary>
    public interface IConfigurableSectionBlockViewModel<out T> : IConfigurableSectionBlockViewModel where T : IConfigurableSectionBlock
    {
        new T Model { get; }
    }
}
