/*
 * Wraps one parameter of a variant for editing, writes changes through the repository and raises
 * OnParameterChanged after each change that is applied.
 */
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Repositories;

namespace Melnotro.VariantManager.IppIntegration.Adapters;

internal class VariantParameterAdapter : IVariantParameter
{
    public event EventHandler OnParameterChanged;

    private readonly IVariantManagerRepository repository;
    private readonly IVariant variant;

    public VariantParameterAdapter(
        IVariantManagerRepository repository,
        IVariant variant,
        IParameter parameter)
    {
        this.variant = variant;
        this.repository = repository;
        DataModel = parameter;
    }

    public IParameter DataModel { get; }

    public string GetState_Name()
    {
        return DataModel.Name;
    }

    public void SetState_Name(string name)
    {
        // Holds the names of the variant's other parameters, compared case-sensitively by the
        // default comparer, so renaming a parameter to its own current name still goes through.
        var existingParams = new HashSet<string>(variant.Parameters
            .Where(param => param != DataModel)
            .Select(param => param.Name));

        if (existingParams.Contains(name))
        {
            // A clash returns silently without raising the event; e.g. with Tol and Temp, renaming
            // Temp to "Tol" does nothing, while "tol" proceeds.
            return;
        }

        repository.RenameVariantParameter(variant, DataModel, name);
    
        OnParameterChanged?.Invoke(this, EventArgs.Empty);
    }

    public string GetState_Value()
    {
        return DataModel.Value;
    }

    public void SetState_Value(string value)
    {
        repository.SetParameterValue(DataModel, value);
        OnParameterChanged?.Invoke(this, EventArgs.Empty);
    }
}
