/*
 * Presents the placeable-component part of a DocumentDefault through
 * IPlaceableComponentDrawingObject. Only the designator and comment carry stored defaults, through
 * two linked property sources that are created once. Parameters and entries are empty and cannot
 * be changed. Identity, document and the schematic component return fixed values.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_Schematic;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsPlaceableComponentAdapter
            : PrimitiveDefaultsAdapter<DocumentDefault>, IPlaceableComponentDrawingObject
    {
        /// <summary>
        /// Created in the constructor from the Designator and Comment defaults, each paired with
        /// the options page params. The getters return these same instances on every call.
        /// </summary>
        private readonly PrimitiveDefaultsLinkedPropertySource designatorSource;
        private readonly PrimitiveDefaultsLinkedPropertySource commentSource;

        public PrimitiveDefaultsPlaceableComponentAdapter(
            DocumentDefault documentDefault,
            IDefaultPrimitivesOptionsPageParams optionsPageParams)
                : base(documentDefault, optionsPageParams)
        {
            designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.PlaceableComponent.Designator, optionsPageParams);
            commentSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.PlaceableComponent.Comment, optionsPageParams);
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.PlaceableComponent;
        }

        public IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        /// <summary>
        /// Returns false, while every other default adapter in this folder returns true.
        /// </summary>
        public bool GetSelectedState()
        {
            return false;
        }

        public ILinkedPropertySource GetDesignator()
        {
            return designatorSource;
        }
        /// <summary>
        /// Adding, removing and updating parameters or entries does nothing, and their getters
        /// return empty arrays from CollectionHelper.
        /// </summary>
        public void AddParameter(string name, string value)
        {
        }

        public void RemoveParameter(string parameterName)
        {
        }

        public void UpdateEntries()
        {
        }

        public IDrawingObjectParameter[] GetParameters()
        {
            return CollectionHelper.Empty<IDrawingObjectParameter>();
        }

        public ILinkedPropertySource GetComment()
        {
            return commentSource;
        }

        public IDrawingObjectEntry[] GetEntries()
        {
            return CollectionHelper.Empty<IDrawingObjectEntry>();
        }

        public ISch_Component GetSchComponent()
        {
            return null;
        }
    }
}
