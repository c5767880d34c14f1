/*
 * Base for setup code that registers validators; Run receives the service and the accessor
 * provider. Two default string checks are offered: a blank string counts as empty, and strings are
 * compared with SameText.
 */
using System;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Infrastructure.Validators
{
    public abstract class ValidationServiceInitializerBase
    {
        public static Func<string, bool> DefaultIsEmptyStringMethod => s => string.IsNullOrWhiteSpace(s);

        public static Func<string, string, bool> DefaultIsSameStringsMethod => (s1, s2) => s1.SameText(s2);

        public abstract void Run(ValidationService validationService, IPropertyAccessorProvider propertyAccessorProvider);
    }
}
