/*
 * Describes how a named host property is shown as a linked label: its source path, visibility,
 * autoposition, color, anchor and group. Both public constructors enable autoposition and use the
 * rendering default color, a top-left anchor and group Other; the two-argument form leaves Name
 * empty. As a struct, a value returned from a lookup is a copy, so setting properties on it does
 * not change the stored entry.
 */
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public struct PropertySettings
    {
        #region Public constructors

        public PropertySettings(string name, string source, bool visible) :
            this(name, source, visible, true, RenderingDefaults.LinkedProperty.Color)
        {
        }

        private PropertySettings(string name, string source, bool visible, bool autoposition, Color color,
            AnchorType anchorType = AnchorType.TopLeft)
        {
            Name = name;
            Source = source;
            Visible = visible;
            Autoposition = autoposition;
            Color = color;
            GroupType = LinkedPropertyGroupType.Other;
            AnchorType = anchorType;
        }

        public PropertySettings(string source, bool visible) :
            this(string.Empty, source, visible, true, RenderingDefaults.LinkedProperty.Color)
        {
        }

        #endregion


        public string Name { get; }

        public bool Autoposition { get; set;}

        public Color Color { get; set;}

        /// <summary>
        /// Path that GetLinkedProperty compares with each label's PropertyValuePath.
        /// </summary>
        public string Source { get; }

        public bool Visible { get; }

        public AnchorType AnchorType { get; set; }

        public LinkedPropertyGroupType GroupType { get; set; }
    }
}
