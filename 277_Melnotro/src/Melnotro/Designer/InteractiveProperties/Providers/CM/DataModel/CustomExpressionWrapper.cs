/*
 * Wraps a custom-expression entity as read-only group, name and expression text for display.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced;
using Melnotro.Designer.InteractiveProperties.DataModel;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel
{
    public interface ICustomExpressionWrapper
    {
        string Group { get; }
        string Name { get; }
        string Expression { get; }
    }

    public class CustomExpressionWrapper : BaseWrapper,ICustomExpressionWrapper
    {
        public CustomExpressionWrapper(object wrappedObject)
            : base(wrappedObject)
        { }

        public CustomExpressionWrapper(string emptyValue)
            : base(emptyValue)
        { }

        /// <summary>
        /// Null when the wrapped object is not an ICustomExpressionEntity, in which case all three
        /// properties return null.
        /// </summary>
        protected ICustomExpressionEntity ParentObject => WrappedObject as ICustomExpressionEntity;

        public string Group => ParentObject?.Group;

        public string Name => ParentObject?.Name;

        public string Expression => ParentObject?.Expression;
    }
}
