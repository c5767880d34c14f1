/*
 * Tree item for one primitive on the defaults page. It shows caption, image, group, data model and
 * unit system. It also tracks modification and the properties content, and has hooks to load state
 * and apply changes.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using RT_ClientServerInterface;
using System.ComponentModel;
using System.Windows;

namespace Melnotro.OptionsPages.Service.ViewModels.PrimitiveDefaults;

public interface IPrimitiveDefaultsTreeItemViewModel : INotifyPropertyChanged
{
    string PrimitiveCaption { get; }

    string PrimitiveImageSource { get; }

    string PrimitiveGroup { get; }

    object PrimitiveDataModel { get; }

    MeasurementSystem UnitSystem { get; }

    bool IsModified { get; }

    FrameworkElement PropertiesContent { get; }

    void ClearModified();

    void ResetContent();

    void Invalidate();

    void SetInitialState();

    void ApplyChanges();
}
