using System;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Infrastructure.Validation
{
    /// <summary>
    /// Base of the validator providers: a subclass registers its validators with Configure, as
    /// IValidator&lt;TObject, TContext&gt; types whose constructors take (objectToValidate,
    /// validationContext). The registrations go into a child of the given container, so providers
    /// do not see each other's validators.
    /// </summary>
    public class ValidatorProvider : IValidatorProvider
    {
        private readonly IDIContainer container;

        public ValidatorProvider(IDIContainer container)
        {
            this.container = (container ?? throw new ArgumentNullException(nameof(container))).CreateChildContainer();
        }

        protected void Configure(Action<IContainerConfiguration> configuration)
        {
            container.Configure(configuration);
        }

        public IValidator<TObject, TContext> GetValidatorFor<TObject, TContext>(TObject objectToValidate, TContext validationContext)
        {
            if (!container.IsRegistered<IValidator<TObject, TContext>>())
                return null;

            return container.Resolve<IValidator<TObject, TContext>>(
                new CtorParameterOverride("objectToValidate", objectToValidate),
                new CtorParameterOverride("validationContext", validationContext));
        }
    }
}
