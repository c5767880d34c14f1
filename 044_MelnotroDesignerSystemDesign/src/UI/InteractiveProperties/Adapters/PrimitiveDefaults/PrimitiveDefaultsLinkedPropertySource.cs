/*
 * Wraps one PrimitiveDefaultLinkedProperty, the stored defaults for a text label such as a
 * module's designator or title, as an ILinkedPropertySource. Visibility, value pattern, font
 * style, show-name and lock flags map straight onto the stored fields, and each setter calls the
 * base SetModified after writing. Position has no stored counterpart.
 */
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsLinkedPropertySource : PrimitiveDefaultsAdapter<PrimitiveDefaultLinkedProperty>,
        ILinkedPropertySource
     {
        public PrimitiveDefaultsLinkedPropertySource(PrimitiveDefaultLinkedProperty linkedPropertyDefaults, IDefaultPrimitivesOptionsPageParams optionsPageParams)
            : base(linkedPropertyDefaults, optionsPageParams)
        {
        }

        public bool GetVisible()
        {
            // Reads and writes go to the wrapped linked property, which the base exposes as
            // DocumentDefaults even though it is not a DocumentDefault.
            return DocumentDefaults.IsVisible;
        }

        public void SetVisible(bool visible)
        {
            DocumentDefaults.IsVisible = visible;
            SetModified();
        }

        public string GetValue()
        {
            // The editable value of a default label is its Pattern text, not a concrete property
            // value.
            return DocumentDefaults.Pattern;
        }

        public void SetValue(string value)
        {
            DocumentDefaults.Pattern = value;
            SetModified();
        }

        public FontStyle GetFontStyle()
        {
            // The color is passed to the converter as a separate argument, taken from the same
            // stored font style.
            return FontStyleConverter.ConvertTo(DocumentDefaults.FontStyle, DocumentDefaults.FontStyle.Color);
        }

        public void SetFontStyle(FontStyle fontStyle)
        {
            // Replaces the whole stored font style with the converted result, so every attribute
            // of the incoming style is taken over.
            DocumentDefaults.FontStyle = FontStyleConverter.ConvertFrom(fontStyle);
            SetModified();
        }

        public Position GetPosition()
        {
            // not supported
            return default;
        }

        public void SetPosition(Position position)
        {
            // not supported
        }

        public bool GetShowPropertyName()
        {
            return DocumentDefaults.ShowPropertyName;
        }

        public void SetShowPropertyName(bool show)
        {
            DocumentDefaults.ShowPropertyName = show;
            SetModified();
        }

        public bool GetLockPropertyValue()
        {
            return DocumentDefaults.LockPropertyValue;
        }

        public void SetLockPropertyValue(bool lockValue)
        {
            DocumentDefaults.LockPropertyValue = lockValue;
            SetModified();
        }

        public IFontDrawingPrimitive? GetPrimitiveFont()
        {
            // Returns the shared EmptyAdapter instead of null, so callers receive a font object
            // even though no real primitive exists.
            return FontDrawingAdapter.EmptyAdapter;
        }
    }
}
