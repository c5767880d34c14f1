/*
 * Tree item view model for one primitive's defaults on the new-workflow path, which builds a
 * DefaultsView instead of the classic property panel. Caption, image, group and primitive are
 * copied from the item once, at construction. The view is built lazily on the first read of
 * PropertiesContent, and edits reported by the view set IsModified until ClearModified resets it.
 */
using System.Windows;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views.NewWorkflow.View;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults;

internal class PrimitiveDefaultsTreeItemNewWorkflowViewModel : ViewModelBase, IPrimitiveDefaultsTreeItemViewModel
{
    private readonly IContentManagementService contentManagementService;
    private readonly string documentKind;

    private DefaultsView? propertiesContent;
    private bool isModified;

    public PrimitiveDefaultsTreeItemNewWorkflowViewModel(RT_ClientServerInterface.IPrimitiveDefaultsItem item,
        MeasurementSystem unitSystem, IContentManagementService contentManagementService,
        string documentKind)
    {
        this.contentManagementService = contentManagementService;
        this.documentKind = documentKind;

        PrimitiveCaption = item.GetCaption();
        PrimitiveImageSource = item.GetImageSource();
        PrimitiveDataModel = item.GetPrimitive();
        PrimitiveGroup = item.GetGroupName();
        UnitSystem = unitSystem;
    }

    public string PrimitiveCaption { get; }
    public string PrimitiveImageSource { get; }
    public string PrimitiveGroup { get; }
    public object PrimitiveDataModel { get; }
    public MeasurementSystem UnitSystem { get; }

    public bool IsModified
    {
        get => isModified;
        private set
        {
            // Returning early keeps repeated edits from raising PropertyChanged again while the
            // flag is already set.
            if (value == isModified)
                return;

            isModified = value;
            OnPropertyChanged();
        }
    }

    public FrameworkElement? PropertiesContent
    {
        get
        {
            // If building stops because the primitive or its data object is null, the field stays
            // null and the next read tries again.
            if (propertiesContent is null)
                UpdatePropertiesContent();

            return propertiesContent;
        }
    }

    public void ClearModified()
    {
        IsModified = false;
    }

    public void ResetContent()
    {
        // Drops only the view; the next PropertiesContent read builds a fresh DefaultsView and
        // subscribes to it.
        propertiesContent = null;
    }

    public void Invalidate()
    {
        this.propertiesContent?.Update();
    }

    public void SetInitialState()
    {
    }

    public void ApplyChanges()
    {
    }

    private void UpdatePropertiesContent()
    {
        if (this.PrimitiveDataModel is null)
            return;

        var dataObject = contentManagementService.GetDataObjectFromPrimitive(this.PrimitiveDataModel);
        if (dataObject is null)
            return;

        dataObject.DisplayMode = Melnotro.Designer.InteractiveProperties.Contracts.DataObjects.PropertiesPanelDisplayMode.Defaults;
        this.propertiesContent = new DefaultsView(dataObject, this.documentKind);

        // Because the handler is attached only after construction, any update raised while the
        // view is being built does not count as a modification.
        this.propertiesContent.PropertyValueUpdated += OnPropertyValueUpdated;
    }

    private void OnPropertyValueUpdated(object? sender, EventArgs e)
    {
        IsModified = true;
    }
}
