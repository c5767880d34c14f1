using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Used by <see cref="ModelConsts"/> (ESD variant).
    /// </summary>
    public static class ElectronicsSystemDesignModelConsts
    {
        /// <summary>
        /// This collection contains a list of objects filtered out from being added or considered by our Schematic configured model.
        /// The objects added here are supplementing the set found at <see cref="ModelConsts.IgnoredObjectsTypes"/>.
        /// @see ModelConsts, this class contains direct references to objects we don't want to register into our model.
        /// </summary>
        public static readonly HashSet<TObjectId> IgnoredObjectsTypes = [
            ..Melnotro.Sch.Base.Utils.ModelConsts.IgnoredObjectsTypes,

            TObjectId.ePowerObject,
            TObjectId.eNetLabel,
            TObjectId.A804_Diagram_Chart,
            TObjectId.A805_Reference,
            TObjectId.eSignalHarness,
            TObjectId.eHarnessEntry,
            TObjectId.A808_Harness_Exposure_Point_son,
            TObjectId.A809_Harness_Connector_Marker_son,
            TObjectId.A810_Component_Grouping,
            TObjectId.A811_ComponentGroupLinkLine,
            TObjectId.A812_RenditionSelectedLocation,
            TObjectId.A813_ComponentPinPair_son,
            TObjectId.A815_Title_block,
            TObjectId.A816_Title_block_template,
            TObjectId.A817_General_Area,
            TObjectId.eSheetEntry,
            TObjectId.A819_Sequence_of_Schematic_Objects,
            TObjectId.AA01_Designator_Link_son,
            TObjectId.AA07_Fielded_object,
            TObjectId.eImplementation,
            TObjectId.eImplementationsList,
            TObjectId.eImplementationMap,
            TObjectId.eText,
            TObjectId.D468_Export_Time_Tag_son,
            TObjectId.D469_Models_associated_with_PCB_import_changes,
            TObjectId.D471_Instance_Based_Designator_Link_son,
            TObjectId.D472_Instance_Based_Designator_son,
            TObjectId.D473_MelnotroSIM_Script_son,
            TObjectId.D474_Signal_Integrity_Model_son,
            TObjectId.D47B_AD_Engine_editing_state,
            TObjectId.D47C_Engine_State_Link_son,
            TObjectId.D47F_Section_2_footprintassociation_block,
            TObjectId.D47G_Section_3_footprintassociation_block,
            TObjectId.D47H_ModelTypes_footprintassociation_block,
            TObjectId.D478_Extended_Symbol_Link_son,
            TObjectId.D480_Scope_Definition_Filter_Item_son,
            TObjectId.D77C_MFR_Compliance_Requirement_son,
            TObjectId.D7A5_Rendition_Update_Command_son,
            TObjectId.D652_CSF_Projection_Reconciliation_son,
            TObjectId.eProbe,
            TObjectId.eCompileMask,
            TObjectId.eNoERC,
            TObjectId.eBlanket,
            TObjectId.eNote,
            TObjectId.eHyperlink,
            TObjectId.eParameterSet,
            TObjectId.eSchDifferentialPairDirective,
            TObjectId.eImage,
            TObjectId.eTextFrame,
            TObjectId.eBezier,
            TObjectId.ePie,
            TObjectId.eEllipticalArc,
            TObjectId.eRoundRectangle,
            TObjectId.ePolygon,
            TObjectId.eEllipse,
            TObjectId.eCrossSheetConnector,
            TObjectId.IEEE_Symbol,
            TObjectId.eTemplate,
            TObjectId.eParameterList,
            TObjectId.eMapDefiner,
            TObjectId.Implementation_Parameter_List,
            TObjectId.eCrossSheetConnector,
            TObjectId.eJunction
        ];
    }
}
