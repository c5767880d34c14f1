/*
 * Base class for adapters that edit primitive default settings. It holds the defaults object of
 * type T that subclasses read and write. SetModified marks the options page as changed after an
 * edit.
 */
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public abstract class PrimitiveDefaultsAdapter<T>
    {
        private readonly IDefaultPrimitivesOptionsPageParams optionsPageParams;
        private readonly T documentDefaults;

        protected T DocumentDefaults => documentDefaults;

        protected PrimitiveDefaultsAdapter(T documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
        {
            this.documentDefaults = documentDefaults;
            optionsPageParams = optionPageParams;
        }

        protected void SetModified()
        {
            optionsPageParams.SetIsModified(true);
        }
    }
}
