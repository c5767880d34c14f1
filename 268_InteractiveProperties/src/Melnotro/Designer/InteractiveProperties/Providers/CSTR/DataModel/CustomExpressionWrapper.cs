/*
 * Wraps a custom expression entity and exposes its group, name and expression text through a small
 * interface for display.
 */
using Melnotro.Designer.InteractiveProperties.DataModel;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel
{
    public interface ICustomExpressionWrapper
    {
        string Group { get; }
        string Name { get; }
        string Expression { get; }
    }

    public class CustomExpressionWrapper : BaseWrapper, ICustomExpressionWrapper
    {
        public CustomExpressionWrapper(object wrappedObject) : base(wrappedObject)
        {
        }

        public CustomExpressionWrapper(string emptyValue) : base(emptyValue)
        {
        }

        /// <summary>
        /// The as-cast gives null when the wrapped object is not an ICustomExpressionEntity, so the
        /// three properties below then return null instead of throwing.
        /// </summary>
        protected ICustomExpressionEntity ParentObject => WrappedObject as ICustomExpressionEntity;

        public string Group => ParentObject?.Group;

        public string Name => ParentObject?.Name;

        public string Expression => ParentObject?.Expression;
    }
}
