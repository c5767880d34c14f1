/*
 * Common base for MBA view models, typed to BaseDataObject, that will not wrap external objects.
 */
using System;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.DataModel;
using Melnotro.Designer.InteractiveProperties.Views;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.Views
{
    public class MbaBaseViewModel : StrictlyTypedViewModel
    {
        [ViewGeneratorIgnore]
        public override Type DataObjectType => typeof(BaseDataObject);

        public override BaseWrapper WrapExternalObject(object externalObject, BaseWrapperType wrapperType)
        {
            // Null gives null; any non-null object throws UnexpectedCaseException.
            if (externalObject == null)
                return null;
            throw new UnexpectedCaseException();
        }
    }
}
