/*
 * Presents the picture part of a DocumentDefault through IDrawingObjectPicture for the property
 * editor. Rotation and MaintainAspectRatio are the only values stored. Their setters write
 * DocumentDefaults.Picture and call SetModified. Identity, document, selection, position and size
 * return fixed values, and their setters ignore the value.
 */
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsPictureAdapter
            : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectPicture
    {
        public PrimitiveDefaultsPictureAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
            : base(documentDefaults, optionPageParams)
        {
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Picture;
        }

        public IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return true;
        }

        /// <summary>
        /// Position and size have no default: the getters return 0 and the setters discard their
        /// argument without marking a change.
        /// </summary>
        public double GetStartPointX()
        {
            return 0;
        }

        public void SetStartPointX(double value)
        {
        }

        public double GetStartPointY()
        {
            return 0;
        }

        public void SetStartPointY(double value)
        {
        }

        public double GetWidth()
        {
            return 0;
        }

        public void SetWidth(double value)
        {
        }

        public double GetHeight()
        {
            return 0;
        }

        public void SetHeight(double value)
        {
        }

        public int GetRotation()
        {
            return DocumentDefaults.Picture.Rotation;
        }

        /// <summary>
        /// Stores the rotation exactly as given, with no range check or normalisation.
        /// </summary>
        public void SetRotation(int value)
        {
            DocumentDefaults.Picture.Rotation = value;
            SetModified();
        }

        public bool GetMaintainAspectRatio()
        {
            return DocumentDefaults.Picture.MaintainAspectRatio;
        }

        public void SetMaintainAspectRatio(bool value)
        {
            DocumentDefaults.Picture.MaintainAspectRatio = value;
            SetModified();
        }
    }
}
