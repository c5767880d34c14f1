using System;
using System.Windows;
using Autofac;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.Views;
using RT_ClientServerInterface;

namespace Melnotro.ConstraintsManager.Module.DxpIntegration;

/// <summary>
/// The editor view of a board's constraints document: 039's main document view over the main view
/// model that the owner document's container makes, with 039's resources merged on the view (a
/// plug-in has no application resources to inherit).
/// </summary>
public class ConstraintsPcbDocumentEditorView : ConstraintsDocumentEditorViewBase
{
    public ConstraintsPcbDocumentEditorView(ConstraintsDocumentEditorForm argForm, string argViewName, IServerDocument argOwnerDocument)
        : base(argForm, argViewName, argOwnerDocument)
    {
    }

    protected override UIElement CreateView()
    {
        var viewModel = (OwnerDocument as ConstraintsServerDocumentBase)?.Container?.Resolve<IMainViewModel>();
        var view = new MainDocumentEditorView(viewModel);
        view.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/Melnotro.ConstraintsManager.UI;component/Resources/Resources.xaml") });
        return view;
    }
}
