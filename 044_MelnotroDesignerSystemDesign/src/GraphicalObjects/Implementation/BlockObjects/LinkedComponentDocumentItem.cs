/*
 * Drawing item linked to a logical Component, which is exposed both as a typed property and
 * through ILogicalDataHolder as a BaseLogicalObject; its designator is read from that component.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects
{
    public class LinkedComponentDocumentItem : ItemsHostDrawingDocumentItem, ILogicalDataHolder
    {
        #region Fields
        
        private Component logicalObject;

        #endregion
        
        public LinkedComponentDocumentItem(int id) : base(id)
        {
		}
        
        #region Properties

        /// <summary>
        /// Empty string while no component is set.
        /// </summary>
        public string Designator => logicalObject?.Designator ?? string.Empty;

        /// <summary>
        /// Always a fixed 1×1 rectangle at the origin, independent of the component or any
        /// children.
        /// </summary>
        public override Rect GetBounds()
        {
            return new Rect(0, 0, 1, 1);
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.LinkedComponent;

        public Component LogicalObject
        {
            get => logicalObject;
            set
            {
                logicalObject = value;
            }
        }
        #endregion
        
        BaseLogicalObject ILogicalDataHolder.LogicalObject
        {
            get => logicalObject;
            // Explicit cast: a value that is not a Component throws InvalidCastException, while
            // null is stored as null.
            set => logicalObject = (Component) value;
        }

        /// <summary>
        /// The clone gets a new id from the target document and no logical object, so its
        /// Designator stays empty until LogicalObject is set again.
        /// </summary>
        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            return new LinkedComponentDocumentItem(document.GenItemId())
            {
                Document = document
            };
        }
    }
}
