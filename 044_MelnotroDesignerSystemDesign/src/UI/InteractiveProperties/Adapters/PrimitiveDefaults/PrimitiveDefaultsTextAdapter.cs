/*
 * Presents the text part of a DocumentDefault through IDrawingObjectText. The stored defaults are
 * the font choice and font style, clipping, rotation and alignment. Each setter writes
 * DocumentDefaults.Text and calls SetModified. Geometry and the text content have no default: the
 * getters return 0 or an empty string, and the setters ignore their argument.
 */
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsTextAdapter
            : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectText
    {
        public PrimitiveDefaultsTextAdapter(DocumentDefault documentDefaults, IDefaultPrimitivesOptionsPageParams optionPageParams)
            : base(documentDefaults, optionPageParams)
        {
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Text;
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
        /// The position and size getters return 0, and their setters discard the value without
        /// marking a change.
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

        public bool GetUseDocumentFont()
        {
            return DocumentDefaults.Text.UseDocumentFont;
        }

        public void SetUseDocumentFont(bool value)
        {
            DocumentDefaults.Text.UseDocumentFont = value;
            SetModified();
        }

        /// <summary>
        /// Passes the stored style's own Color as the separate colour argument to the converter.
        /// </summary>
        public FontStyle GetFontStyle()
        {
            return FontStyleConverter.ConvertTo(
                DocumentDefaults.Text.FontStyle, DocumentDefaults.Text.FontStyle.Color);
        }

        public void SetFontStyle(FontStyle fontStyle)
        {
            DocumentDefaults.Text.FontStyle = FontStyleConverter.ConvertFrom(fontStyle);
            SetModified();
        }

        /// <summary>
        /// Always returns an empty string, and SetText below ignores its argument, because text
        /// content is not one of the stored defaults.
        /// </summary>
        public string GetText()
        {
            return string.Empty;
        }

        public void SetText(string value)
        {
        }

        public bool GetClipTextToBounds()
        {
            return DocumentDefaults.Text.ClipTextToBounds;
        }

        public void SetClipTextToBounds(bool value)
        {
            DocumentDefaults.Text.ClipTextToBounds = value;
            SetModified();
        }

        /// <summary>
        /// Implemented explicitly, so this getter is reachable only through an IDrawingObjectText
        /// reference, while SetRotation is public.
        /// </summary>
        int IDrawingObjectText.GetRotation()
        {
            return DocumentDefaults.Text.Rotation;
        }

        public void SetRotation(int value)
        {
            DocumentDefaults.Text.Rotation = value;
            SetModified();
        }

        /// <summary>
        /// Stores the alignment integer as given, with no range check; the vertical alignment
        /// setter below does the same.
        /// </summary>
        public void SetHorizontalAlignment(int value)
        {
            DocumentDefaults.Text.HorizontalAlignment = value;
            SetModified();
        }

        public int GetHorizontalAlignment()
        {
            return DocumentDefaults.Text.HorizontalAlignment;
        }

        public void SetVerticalAlignment(int value)
        {
            DocumentDefaults.Text.VerticalAlignment = value;
            SetModified();
        }

        public int GetVerticalAlignment()
        {
            return DocumentDefaults.Text.VerticalAlignment;
        }

        /// <summary>
        /// Returns FontDrawingAdapter.EmptyAdapter rather than a font built from the stored
        /// FontStyle.
        /// </summary>
        public IFontDrawingPrimitive GetPrimitiveFont()
        {
            return FontDrawingAdapter.EmptyAdapter;
        }
    }
}
