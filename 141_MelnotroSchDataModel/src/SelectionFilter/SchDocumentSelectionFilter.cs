/*
 * Builds the selection filter for schematic documents, registering categories in a fixed order
 * inside one BeginUpdate/EndUpdate pair on the shared three-state settings. Each category's id is
 * its registration index. The two functional categories are added only when the resolved system
 * features report electronics system design as available; otherwise those object types fall to
 * Other.
 */
using Rt_Schematic;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.SelectionFilter
{
    public class SchDocumentSelectionFilter : SelectionFilter
    {
        public SchDocumentSelectionFilter()
        {
            ResetObjectMap();
            var thrStates = GetState_ThreeStatesSettings();
            thrStates.BeginUpdate();
            try
            {
                RegisterSelectionObject("Components", TObjectId.eSchComponent);
                RegisterSelectionObject("Wires", TObjectId.eWire);
                RegisterSelectionObject("Buses", TObjectId.eBus);
                RegisterSelectionObject("Sheet Symbols", TObjectId.eSheetSymbol);
                RegisterSelectionObject("Sheet Entries", TObjectId.eSheetEntry);
                RegisterSelectionObject("Net Labels", TObjectId.eNetLabel);
                // Designators and the three implementation object types switch together with plain
                // parameters under one category.
                RegisterSelectionObject("Parameters", TObjectId.eParameter, TObjectId.eDesignator, TObjectId.eImplementationGuid, TObjectId.eImplementationModelType, TObjectId.eImplementationDescription);
                RegisterSelectionObject("Ports", TObjectId.ePort);
                RegisterSelectionObject("Power Ports", TObjectId.ePowerObject);
                RegisterSelectionObject("Texts", TObjectId.eText, TObjectId.eTextFrame, TObjectId.eBlanket);
                RegisterSelectionObject("Drawing Objects", SelectionObjectsConst.DrawingObjectsIds);
                var p_systemFeatures = IoCProvider.Resolve<RT_ProductFeatureInterfaces.ISystemFeatures>();
                // The ids shift with this check. With the feature, Functional Blocks is 11,
                // Functional Connection Lines is 12 and Other is 13; without it, Other is 11.
                if (p_systemFeatures.ElectronicsSystemDesignAvailable())
                {
                    RegisterSelectionObject("Functional Blocks", TObjectId.eFunctionalBlock);
                    RegisterSelectionObject("Functional Connection Lines", TObjectId.eFunctionalConnectionLine);
                }
                RegisterOtherSelectionObject("Other");
            }
            finally
            {
                thrStates.EndUpdate();
            }
        }
    }
}
