/*
 * One component parameter as an editable adapter. It exposes the name, the original and current
 * values, the type and editability, fitted and not-fitted flags, entity choices read by count and
 * index, the source IParameter and the source variant. SetState_Value accepts an object, so
 * converting the value is up to the implementer.
 */
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IComponentParameter
    {
        string GetState_Name();

        string GetState_OriginalValue();

        string GetState_Value();

        void SetState_Value(object value);

        VariantParameterType GetState_ParameterType();

        bool GetState_IsEditable();

        bool GetState_IsNotFittedVariant();

        int GetState_ParameterEntitiesCount();

        string GetState_ParameterEntity(int index);

        IParameter GetOriginalParameter();

        IVariant GetState_SourceVariant();

        bool GetState_IsFittedVariant();
    }
}
