/*
 * Holds the state behind the primitive-defaults options page: the DocumentDefault being edited,
 * the item array exposed through GetCount and GetItem, and a modified flag. The constructor hands
 * the defaults to Init, which PrimitiveDefaultsActions calls again on the same instance when it
 * refreshes. Edits mark the page dirty through SetIsModified.
 */
using Melnotro.Designer.SystemDesign.Attributes;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.FeatureSwitches;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.Services.Messaging;
using Melnotro.Designer.SystemDesign.UI.ViewModels.EditPrimitiveDefaults;
using IP = RT_ClientServerInterface;


namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public partial class DefaultPrimitivesOptionsPageParams : IP.IDefaultPrimitivesOptionsPageParams
    {
        private DocumentDefault documentDefault;
        /// <summary>
        /// GetItem indexes this array directly, so valid indexes run from 0 to GetCount() - 1; any
        /// other index throws IndexOutOfRangeException.
        /// </summary>
        private IP.IPrimitiveDefaultsItem[] primitiveDefaultsItems;
        /// <summary>
        /// Starts false. SetIsPermanent sets it, and PrimitiveDefaultsActions clears it after
        /// apply, reset or load.
        /// </summary>
        private bool isModified = false;

        public DefaultPrimitivesOptionsPageParams(DocumentDefault documentDefault)
        {
            Init(documentDefault);
        }

        public int GetCount()
        {
            return primitiveDefaultsItems.Length;
        }

        public IP.IPrimitiveDefaultsItem GetItem(int index)
        {
            return primitiveDefaultsItems[index];
        }

        public bool GetIsPermanent()
        {
            return documentDefault.IsPermanent;
        }

        public void SetIsPermanent(bool isPermanent)
        {
            // Writes straight into the shared DocumentDefault, so anyone holding that object sees
            // the change before Apply runs, and then flags the page as modified.
            documentDefault.IsPermanent = isPermanent;
            SetIsModified(true);
        }

        public bool GetIsModified()
        {
            return isModified;
        }

        public void SetIsModified(bool isModified)
        {
            this.isModified = isModified;
        }
    }
}
