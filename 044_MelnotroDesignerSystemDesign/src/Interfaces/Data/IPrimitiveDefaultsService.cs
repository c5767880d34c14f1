/*
 * Default settings for drawing primitives, held in a DocumentDefault object. Two sets are
 * declared, engineering and user defaults. Each can be put onto a single primitive or a whole
 * DrawingDocument, and the defaults can be saved, applied, or loaded from and saved to a named
 * file.
 */
using System;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data
{
    public interface IPrimitiveDefaultsService
    {
        void Initialize();
        DocumentDefault Defaults { get; }

        /// <summary>
        /// Maps an item type to a CLR Type, linking DrawingDocumentItemType values to classes.
        /// </summary>
        Type GetPrimitiveTypeByItemType(DrawingDocumentItemType itemType);
        LineStyleSettings GetEngineeringDefaultsLineStyleSettings();

        void SetEngineeringDefaultsToPrimitive(DrawingDocumentItem primitive);
        void SetUserDefaultsToPrimitive(DrawingDocumentItem primitive);
        /// <summary>
        /// Overload that also takes the item type to apply, instead of only the primitive.
        /// </summary>
        void SetUserDefaultsToPrimitive(DrawingDocumentItem primitive, DrawingDocumentItemType primitiveType);

        /// <summary>
        /// Both methods take a DocumentDefault; the first applies it to this service and the second
        /// to the document.
        /// </summary>
        void ApplyDocumentDefaults(DocumentDefault documentDefaults);
        void ApplyDefaultsToDocument(DocumentDefault documentDefaults);
        void SaveDocumentDefaults();

        void ApplyEngineeringDefaults();

        void ApplyEngineeringDefaultsToDocument(DrawingDocument document);
        void ApplyUserDefaultsToDocument(DrawingDocument document);

        /// <summary>
        /// Returns a new DrawingDocumentItem of the given type, made for the given document.
        /// </summary>
        DrawingDocumentItem CreateUserPrimitive(DrawingDocumentItemType itemType, DrawingDocument document);

        /// <summary>
        /// Loading and saving take only a file name.
        /// </summary>
        void LoadDefaults(string fileName);
        void SaveDefaults(string fileName);
    }
}
