/*
 * Lets property-editing code treat a stored default note element as a note object, reading and
 * writing its text, number and border style straight on the wrapped PrimitiveDefaultNoteElement.
 * It reports itself as a selected note with no owning document. Unlike the other default adapters
 * here, it does not derive from PrimitiveDefaultsAdapter, so its setters do not call SetModified.
 */
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Models;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.WPFAdapters;
using Rt_SystemDesign;
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultNoteElementAdapter : IDrawingObjectNoteElement
    {
        /// <summary>
        /// The wrapped element; every getter and setter reads or writes it directly, with no
        /// conversion.
        /// </summary>
        private PrimitiveDefaultNoteElement noteElement;

        public PrimitiveDefaultNoteElementAdapter(PrimitiveDefaultNoteElement noteElement)
        {
            this.noteElement = noteElement;
        }

        public int GetIdentity()
        {
            // Passes through the element's stored Identity instead of the fixed 0 that the other
            // default adapters return.
            return noteElement.Identity;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Note;
        }

        public IDrawingDocument? GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return true;
        }

        public string GetNumber()
        {
            return noteElement.Number;
        }

        public string GetText()
        {
            return noteElement.Text;
        }

        public void SetText(string value)
        {
            // Writes the text straight through with no change notification, because this class has
            // no base SetModified to call.
            noteElement.Text = value;
        }

        public int GetBorderStyle()
        {
            return noteElement.BorderStyle;
        }

        public void SetBorderStyle(int value)
        {
            noteElement.BorderStyle = value;
        }
    }
}
