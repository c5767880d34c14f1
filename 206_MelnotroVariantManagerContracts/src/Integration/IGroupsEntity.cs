/*
 * Group adapter: gets and sets the option name, reports whether an option or component is
 * available, reads component parameters by count and index, and checks names with IsNameInUse.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IGroupsEntity : IVariantManagerEntity
    {
        string GetOptionName();

        void SetOptionName(string value);

        bool GetIsOptionAvailable();

        bool GetIsComponentAvailable();

        int GetComponentParametersCount();

        IComponentParameter GetComponentParameter(int index);

        bool IsNameInUse(string value);

        bool GetIsVariantComponentAvailable();
    }
}
