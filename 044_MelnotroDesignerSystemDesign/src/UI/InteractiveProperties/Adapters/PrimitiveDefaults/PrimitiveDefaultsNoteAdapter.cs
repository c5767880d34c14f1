/*
 * Presents the note part of a DocumentDefault through IDrawingObjectNote, so the same property
 * editor used for drawn notes can edit the note defaults. Each getter reads DocumentDefaults.Note,
 * and each setter writes DocumentDefaults.Note and then calls the base SetModified. Identity,
 * type, document, selection, position and width return fixed values, and the position and width
 * setters ignore their argument. Note elements live in the ordered list
 * DocumentDefaults.Note.Elements. Adding an element gives it an identity number, and removing or
 * moving an element finds it by that identity rather than by object reference.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsNoteAdapter
            : PrimitiveDefaultsAdapter<DocumentDefault>, IDrawingObjectNote
    {
        public PrimitiveDefaultsNoteAdapter(
            DocumentDefault documentDefaults,
            IDefaultPrimitivesOptionsPageParams optionPageParams)
                : base(documentDefaults, optionPageParams)
        {
        }

        /// <summary>
        /// Returns the fixed value 0, because the defaults have no drawn note to identify; the
        /// document getter returns null and the selection getter returns true.
        /// </summary>
        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Note;
        }

        public IDrawingDocument GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return true;
        }

        public string GetTitle()
        {
            return DocumentDefaults.Note.Title;
        }

        public void SetTitle(string value)
        {
            DocumentDefaults.Note.Title = value;
            SetModified();
        }

        public bool GetTitleVisible()
        {
            return DocumentDefaults.Note.TitleVisible;
        }

        public void SetTitleVisible(bool value)
        {
            DocumentDefaults.Note.TitleVisible = value;
            SetModified();
        }

        public bool GetTitleUseDocumentFont()
        {
            return DocumentDefaults.Note.TitleUseDocumentFont;
        }

        public void SetTitleUseDocumentFont(bool value)
        {
            DocumentDefaults.Note.TitleUseDocumentFont = value;
            SetModified();
        }

        /// <summary>
        /// Converts the stored title font style and passes that style's own Color as the separate
        /// color argument, so the colour comes from the stored defaults.
        /// </summary>
        public FontStyle GetTitleFontStyle()
        {
            return FontStyleConverter.ConvertTo(
                DocumentDefaults.Note.TitleFontStyle, DocumentDefaults.Note.TitleFontStyle.Color);
        }

        public void SetTitleFontStyle(FontStyle fontStyle)
        {
            DocumentDefaults.Note.TitleFontStyle = FontStyleConverter.ConvertFrom(fontStyle);
            SetModified();
        }

        public bool GetElementeUseDocumentFont()
        {
            return DocumentDefaults.Note.ElementUseDocumentFont;
        }

        public void SetElementUseDocumentFont(bool value)
        {
            DocumentDefaults.Note.ElementUseDocumentFont = value;
            SetModified();
        }

        /// <summary>
        /// Reads ElementFontStyle, the same field that SetElementFontStyle writes, and passes its
        /// Color as the colour argument.
        /// </summary>
        public FontStyle GetElementTitleFontStyle()
        {
            return FontStyleConverter.ConvertTo(
                DocumentDefaults.Note.ElementFontStyle, DocumentDefaults.Note.ElementFontStyle.Color);
        }

        public void SetElementFontStyle(FontStyle fontStyle)
        {
            DocumentDefaults.Note.ElementFontStyle = FontStyleConverter.ConvertFrom(fontStyle);
            SetModified();
        }

        public double GetElementHorizontalSpacing()
        {
            return DocumentDefaults.Note.ElementHorizontalSpacing;
        }

        public void SetElementHorizontalSpacing(double value)
        {
            DocumentDefaults.Note.ElementHorizontalSpacing = value;
            SetModified();
        }

        public double GetElementVerticalSpacing()
        {
            return DocumentDefaults.Note.ElementVerticalSpacing;
        }

        public void SetElementVerticalSpacing(double value)
        {
            DocumentDefaults.Note.ElementVerticalSpacing = value;
            SetModified();
        }

        /// <summary>
        /// The position and width getters return 0 and their setters do nothing, because the
        /// defaults carry no geometry.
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

        /// <summary>
        /// The new identity is one more than the largest current identity, so it differs from every
        /// existing one; with identities 1, 4 and 2 the new element gets 5, and on an empty list
        /// DefaultIfEmpty(0) yields 0, so it gets 1.
        /// </summary>
        public void AddElement(int borderStyle, string value)
        {
            DocumentDefaults.Note.Elements.Add(new PrimitiveDefaultNoteElement()
            {
                BorderStyle = borderStyle,
                Text = value,
                Identity = 1 + DocumentDefaults.Note.Elements.Select(c => c.Identity).DefaultIfEmpty(0).Max(),
            });
            SetModified();
        }

        /// <summary>
        /// Removes every element whose identity matches the given element's. If nothing matches,
        /// the list is unchanged, but SetModified is still called.
        /// </summary>
        public void RemoveElement(IDrawingObjectNoteElement element)
        {
            DocumentDefaults.Note.Elements.RemoveAll(item => item.Identity == element.GetIdentity());
            SetModified();
        }

        /// <summary>
        /// Builds a new array on each call, holding a fresh adapter for each stored element in list
        /// order.
        /// </summary>
        public IDrawingObjectNoteElement[] GetElements()
        {
            return DocumentDefaults.Note.Elements
                .Select(c => new PrimitiveDefaultNoteElementAdapter(c)).ToArray();
        }

        /// <summary>
        /// Scans the list from the start and returns the index of the first element with a matching
        /// identity, or -1 if none matches.
        /// </summary>
        private int GetElementIndex(IDrawingObjectNoteElement element)
        {
            for (int i = 0; i < DocumentDefaults.Note.Elements.Count; i++)
            {
                if (DocumentDefaults.Note.Elements[i].Identity == element.GetIdentity())
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Swaps the element with the one before it; for [A, B, C], moving B up gives [B, A, C]. It
        /// returns without marking a change when the element is already first.
        /// </summary>
        public void MoveUpElement(IDrawingObjectNoteElement element)
        {
            int index = GetElementIndex(element);
            if (index == 0)
                return;

            PrimitiveDefaultNoteElement swap = DocumentDefaults.Note.Elements[index - 1];
            DocumentDefaults.Note.Elements[index - 1] = DocumentDefaults.Note.Elements[index];
            DocumentDefaults.Note.Elements[index] = swap;
            SetModified();
        }

        /// <summary>
        /// Swaps the element with the one after it; for [A, B, C], moving B down gives [A, C, B].
        /// It returns early when the element is already last.
        /// </summary>
        public void MoveDownElement(IDrawingObjectNoteElement element)
        {
            int index = GetElementIndex(element);
            if (index == DocumentDefaults.Note.Elements.Count - 1)
                return;

            PrimitiveDefaultNoteElement swap = DocumentDefaults.Note.Elements[index + 1];
            DocumentDefaults.Note.Elements[index + 1] = DocumentDefaults.Note.Elements[index];
            DocumentDefaults.Note.Elements[index] = swap;
            SetModified();
        }
    }
}
