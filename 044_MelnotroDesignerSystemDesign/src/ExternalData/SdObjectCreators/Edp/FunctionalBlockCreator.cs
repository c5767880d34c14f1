/*
 * Creates functional blocks from EDP objects. The IDMObject overload dispatches on the runtime
 * type to the component overload or the sheet-symbol overload, and returns null for any other
 * type. Both overloads fill Designator, Title and Source from the object and store its unique ID
 * as the block's source ID. Component blocks take the full physical and logical designators;
 * sheet-symbol blocks take the plain ones.
 */
using System;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.Eco.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using RT_Workspace;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Edp
{
    internal static class FunctionalBlockCreator
    {
        internal static FunctionalBlock CreateBlock(IDMObject edpObject, Func<int> getId = null)
        {
            // Cases are tried in order, so an object that implements both IComponent and
            // ISheetSymbol is handled as a component.
            switch (edpObject)
            {
                case IComponent edpComponent:
                    return CreateBlock(edpComponent, getId);
                case ISheetSymbol sheetSymbol:
                    return CreateBlock(sheetSymbol, getId);
            }

            return null;
        }

        internal static FunctionalBlock CreateBlock(IComponent edpComponent, Func<int> getId = null)
        {
            // A missing supplier makes the block and its source-ID entry both use ID 0.
            if(getId == null)
                getId = () => 0;

            string uniqueId = edpComponent.DM_UniqueId();

            var functionalBlock = new FunctionalBlock(getId())
            {
                Designator = edpComponent.DM_FullPhysicalDesignator(),
                Title = edpComponent.DM_FullLogicalDesignator(),
                Source = edpComponent.DM_OwnerDocumentName()
            };
            functionalBlock.SetSourceId(uniqueId, getId);

            return functionalBlock;
        }

        internal static FunctionalBlock CreateBlock(ISheetSymbol edpSheetSymbol, Func<int> getId = null)
        {
            if (getId == null)
                getId = () => 0;

            string uniqueId = edpSheetSymbol.DM_UniqueId();

            // Unlike the component overload, this one uses the plain, non-full designators.
            var functionalBlock = new FunctionalBlock(getId())
            {
                Designator = edpSheetSymbol.DM_PhysicalDesignator(),
                Title = edpSheetSymbol.DM_LogicalDesignator(),
                Source = edpSheetSymbol.DM_OwnerDocumentName()
            };
            functionalBlock.SetSourceId(uniqueId, getId);

            return functionalBlock;
        }
    }
}
