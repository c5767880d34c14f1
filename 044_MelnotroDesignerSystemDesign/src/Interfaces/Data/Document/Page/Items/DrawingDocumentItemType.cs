/*
 * Every kind of page item, each with Description display text. Values are implicit, so each
 * member's number is its position: Line is 0, Callout 1, and VirtualModuleEntry 23 of the 24.
 */
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    /// <summary>
    /// Lists all possible types of page items.
    /// DON'T CHANGE CURRENT ORDER - OTHERWISE ALL PREFERENCES SAVED BEFORE DOCUMENTABLE ITEMS TYPES WERE ADDED WILL BE BROKEN.
    /// </summary>
    public enum DrawingDocumentItemType
    {
        /// <summary>
        /// Line has number 0, so an item type never set reads as Line.
        /// </summary>
        [Description("Line")]
        Line,
        [Description("Callout")]
        Callout,
        [Description("Note")]
        Note,
        [Description("Rectangle")]
        Rectangle,
        [Description("Circle")]
        Circle,
        [Description("Text")]
        Text,
        /// <summary>
        /// The member is Picture but its display text is "Graphic", so a search by display text
        /// won't find the member name.
        /// </summary>
        [Description("Graphic")]
        Picture,
        [Description("Module")]
        Module,
        [Description("Module Entry")]
        ModuleEntry,
        [Description("Connection")]
        Connection,
        /// <summary>
        /// ConnectionPoint is shown as "Connection Entry".
        /// </summary>
        [Description("Connection Entry")]
        ConnectionPoint,
        [Description("Power Port")]
        PowerPort,
        [Description("Linked Property")]
        LinkedProperty,
        [Description("Functional Block")]
        FunctionalBlock,
        [Description("ItemsGroup")]
        ItemsGroup,
        [Description("ConnectionGroup")]
        ConnectionGroup,
        [Description("Arc")]
        Arc,
        [Description("Arc In 3 Points")]
        Arc3,
        [Description("Region")]
        Region,
        [Description("Comment Mark")]
        CommentMark,
        [Description("Placeable Component")]
        PlaceableComponent,
        [Description("Virtual Module")]
        VirtualModule,
        /// <summary>
        /// Display texts and member names diverge here: LinkedComponent reads "Linked Component",
        /// while the next member, VirtualModuleEntry, also reads as a linked component entry.
        /// </summary>
        [Description("Linked Component")]
        LinkedComponent,
        /// <summary>
        /// A member appended after this one would take number 24, leaving 0 to 23 unchanged.
        /// </summary>
        [Description("Linked Component Entry")]
        VirtualModuleEntry
    }
}
