/*
 * Typed option that keeps separate public and beta defaults and resolves its current value from
 * them. Subclasses supply GetValueInternal, which reads the stored value with a given fallback,
 * and WriteValue; Value and DefaultValue both pick the beta default whenever the inherited
 * OptionIsBetaFeature check holds.
 */
using RT_ClientServerInterface;

namespace Melnotro.InternalOptions
{
    abstract class InternalOption<T> : InternalOptionBase
    {
        public T DefaultPublicValue { get; set; }
        public T DefaultBetaValue { get; set; }

        public T Value { get => GetValue(); }
        public T DefaultValue { get => GetDefaultValue(); }

        public InternalOption(InternalOptions aInternalOptions, string aServerName, string aName, TStateOfFeature aState,
            T aDefaultPublicValue, T aDefaultBetaValue, string aDescription, string aRelatedOption = "") :
            base(aInternalOptions, aServerName, aName, aState, aDescription, aRelatedOption)
        {
            DefaultPublicValue = aDefaultPublicValue;
            DefaultBetaValue = aDefaultBetaValue;
        }

        protected abstract T GetValueInternal(T aDefaultValue);
        public abstract void WriteValue(T aValue);

        virtual protected T GetValue()
        {
            if (OptionIsBetaFeature())
            {
                return GetValueInternal(DefaultBetaValue);
            }

            // Outside the beta case, isBeta, isDev and isReleased options report the public
            // default here, ignoring anything stored; every other state reads storage.
            switch (State)
            {
                case TStateOfFeature.isBeta:
                case TStateOfFeature.isDev:
                case TStateOfFeature.isReleased:
                    return DefaultPublicValue;
                default:
                    return GetValueInternal(DefaultPublicValue);
            }
        }

        private T GetDefaultValue()
        {
            if (OptionIsBetaFeature())
            {
                return DefaultBetaValue;
            }

            return DefaultPublicValue;
        }
    }
}
