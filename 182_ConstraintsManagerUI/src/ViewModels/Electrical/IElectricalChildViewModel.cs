/*
 * Child tab of the electrical view: initialization with optional options, a name and search text,
 * load state, default and custom value flags, and load, update and refresh calls.
 */
namespace ConstraintsManager.UI.ViewModels.Electrical;

public interface IElectricalChildViewModel
{
    void Initialize(object options = null);

    string Name { get; }

    string SearchString { get; set; }

    bool IsLoaded { get; }

    bool IsShowDefaultValues { get; }

    bool IsShowCustomValueSupported { get; }

    void LoadData();

    void Update();

    void UpdateView();

    void UpdateProperties();

    void Refresh();
}
