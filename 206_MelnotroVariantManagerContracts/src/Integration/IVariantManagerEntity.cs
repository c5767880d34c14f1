/*
 * Common adapter surface: its ObjectType and counts of variants, components, varied components,
 * groups, options, ungrouped items and project parameters, with project parameters also readable
 * by index, plus UpdateValues.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IVariantManagerEntity
    {
        ObjectType GetEntityType();

        int GetState_VariantsCount();

        int GetState_ComponentsCount();

        int GetState_VariedComponentsCount();

        int GetState_GroupsCount();

        int GetState_OptionsCount();

        int GetState_NotInGroupCount();

        int GetState_ProjectParametersCount();

        IProjectParameter GetState_ProjectParameter(int index);

        void UpdateValues();
    }
}
