/*
 * Shows a logical FunctionalBlock's designator, source and title in the property grid. Each getter
 * reads the block directly. Each setter does not assign the value: it passes a lambda naming the
 * target property, the new value and the FunctionalBlock item type to the base class's
 * property-change command, which works against the host item given to the constructor.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module
{
    public class DrawingObjectFunctionalBlockAdapter :
        DrawingObjectSupplementalAdapter<FunctionalBlock>, IDrawingObjectFunctionalBlock
    {
        /// <summary>
        /// The logical block being edited, kept apart from the host item that the base adapter
        /// receives.
        /// </summary>
        private readonly FunctionalBlock block;

        public DrawingObjectFunctionalBlockAdapter(ItemsHostDrawingDocumentItem host, FunctionalBlock logicalBlock)
            : base(host)
        {
            block = logicalBlock;
        }

        public string GetDesignator()
        {
            return block.Designator;
        }

        public string GetSource()
        {
            return block.Source;
        }

        public string GetTitle()
        {
            return block.Title;
        }

        public void SetDesignator(string value)
        {
            // The lambda only selects the Designator property; the command itself applies the
            // value.
            ExecutePropertyChangeCommand<string>(block, (FunctionalBlock c) => c.Designator, value, DrawingDocumentItemType.FunctionalBlock);
        }

        public void SetSource(string value)
        {
            ExecutePropertyChangeCommand<string>(block, (FunctionalBlock c) => c.Source, value, DrawingDocumentItemType.FunctionalBlock);
        }

        public void SetTitle(string value)
        {
            ExecutePropertyChangeCommand<string>(block, (FunctionalBlock c) => c.Title, value, DrawingDocumentItemType.FunctionalBlock);
        }
    }
}
