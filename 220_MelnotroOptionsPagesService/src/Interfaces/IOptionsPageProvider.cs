/*
 * Describes one options page: its server, page name and help topic. It builds the page and
 * supplies behaviors for a view model. It also sets tools panel and read-only flags and a default
 * unit system, and has hooks that load state into a view model and write it back.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using System.Collections.Generic;

namespace Melnotro.OptionsPages.Service.Interfaces;

public interface IOptionsPageProvider
{
    string ServerName { get; }

    string PageName { get; }

    string HelpTopicName { get; }

    /// <summary>
    /// The implementations shown cast param to IOptionPageActions.
    /// </summary>
    RT_ClientServerInterface.IOptionsPage GetPage(object param);

    IEnumerable<IBehavior> GetBehaviors(BaseViewModel viewModel);

    bool IsToolsPanelVisible { get; }

    bool IsViewOnly { get; }

    MeasurementSystem DefaultMeasurementSystem { get; }

    void SetInitialState(IViewModel viewModel);

    void ApplyChanges(IViewModel viewModel);
}
