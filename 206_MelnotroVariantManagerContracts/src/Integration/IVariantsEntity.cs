/*
 * Variant adapter that gets and sets the variant's name and four output flags: overwriting the
 * schematic symbol, overwriting the PCB footprint, fabrication outputs, and paste mask. A separate
 * check reports whether paste mask applies to variants. It reads component parameters and variant
 * parameters by count and index, and adds and deletes variant parameters. It also offers a quick
 * report, parameter export and an update from the library. Each flag setter has a matching
 * SetXForVariant call on IVariantManagerRepository, which also has its own paste-mask availability
 * check.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IVariantsEntity : IVariantManagerEntity
    {
        string GetVariantName();

        void SetVariantName(string value);

        bool GetOverwriteSchematicSymbol();

        void SetOverwriteSchematicSymbol(bool value);

        bool GetOverwritePcbFootprint();

        void SetOverwritePcbFootprint(bool value);

        bool GetAllowForFabricationOutputs();

        void SetAllowForFabricationOutputs(bool value);

        bool IsPasteMaskForVariantsAvailable();

        bool GetAllowForPasteMask();

        void SetAllowForPasteMask(bool value);

        bool GetIsVariantComponentAvailable();

        bool GetIsVariantAvailable();

        bool GetIsComponentAvailable();

        int GetComponentParametersCount();

        IComponentParameter GetComponentParameter(int index);

        int GetVariantParametersCount();

        IVariantParameter GetVariantParameter(int index);

        string GetComponentName();

        void AddVariantParameter();

        void DeleteVariantParameters(IVariantParameter[] parameters);

        bool IsNameInUse(string newName);

        bool GetIsInNotFittedState();

        void ShowQuickReport(object dataSource);

        void ExportSelectedParameters(IComponentParameter[] parameters);

        void UpdateValuesFromLibrary();
    }
}
