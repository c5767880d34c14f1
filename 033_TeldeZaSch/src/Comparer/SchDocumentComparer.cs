/*
 * Compares schematic documents by their sheet-level settings: the grid, border, colours, sheet
 * size and zones, and template identity. SchDocumentComparer extends the parametrized group
 * comparer. It adds a named property, each with a getter lambda, on top of whatever the base
 * registers. It accepts every contained object for comparison, so child objects are never filtered
 * out at this level. Concrete subclasses fix TObj to a specific ISch_Document type.
 */
using System;
using TeldeZa.Sch.Converters;    
    
namespace TeldeZa.Sch.Comparer
{
	using TeldeZa.Contracts;
	using TeldeZa.Contracts.Implementation;
	using TeldeZa.Contracts.Matching;
	using TeldeZa.Contracts.Reporting;
	using System.Collections.Generic;
	using Rt_Basic;
	using Rt_Schematic;
	using Rt_Object;

	internal abstract class SchDocumentComparer<TObj> : SchParametrizedGroupComparer<TObj> where TObj : ISch_Document
	{
	    public SchDocumentComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
	    {
	    }

        public override void RegisterProperties()
	    {
	        // Base registration runs first, so the properties SchParametrizedGroupComparer
	        // registers sit alongside these document settings.
	        base.RegisterProperties();
	        RegisterProperty<TUnit>("Unit", obj => obj.GetState_Unit());
	        RegisterProperty<bool>("HotSpotGridOn", obj => obj.GetState_HotspotGridOn());
	        RegisterProperty<int>("HotSpotGridSize", obj => obj.GetState_HotspotGridSize());
	        RegisterProperty<bool>("BorderOn", obj => obj.GetState_BorderOn());
	        // The registered names differ from the getters: BorderColor reads GetState_Color and
	        // SheetColor reads GetState_AreaColor.
	        RegisterProperty<uint>("BorderColor", obj => obj.GetState_Color());
	        RegisterProperty<uint>("SheetColor", obj => obj.GetState_AreaColor());
	        RegisterProperty<bool>("SnapGridOn", obj => obj.GetState_SnapGridOn());
	        RegisterProperty<int>("SnapGridSize", obj => obj.GetState_SnapGridSize());
	        RegisterProperty<bool>("VisibleGrid", obj => obj.GetState_VisibleGridOn());
	        RegisterProperty<int>("VisibleGridSize", obj => obj.GetState_VisibleGridSize());
	        RegisterProperty<int>("SystemFont", obj => obj.GetState_SystemFont());
	        // No type argument is given here, so it is inferred from the getter's return type; the
	        // same holds for ReferenceZoneStyle, DocumentBorderStyle and WorkspaceOrientation.
	        RegisterProperty("SheetStyle", obj => obj.GetState_SheetStyle());
	        RegisterProperty<string>("TemplateFileName", obj => obj.GetState_TemplateFileName());
	        RegisterProperty<bool>("ReferenceZonesOn", obj => obj.GetState_ReferenceZonesOn());
	        RegisterProperty("ReferenceZoneStyle", obj => obj.GetState_ReferenceZoneStyle());
	        RegisterProperty<bool>("UseCustomSheet", obj => obj.GetState_UseCustomSheet());
	        // Standard and custom sheet sizes, zones and margins are all registered whatever
	        // UseCustomSheet holds, so a difference in the inactive set is still compared.
	        RegisterProperty<int>("StandardSheetSizeX", obj => obj.GetState_SheetSizeX());
	        RegisterProperty<int>("StandardSheetSizeY", obj => obj.GetState_SheetSizeY());
	        RegisterProperty<int>("StandardSheetZonesX", obj => obj.GetState_SheetZonesX());
	        RegisterProperty<int>("StandardSheetZonesY", obj => obj.GetState_SheetZonesY());
	        RegisterProperty<int>("StandardSheetMarginWidth", obj => obj.GetState_SheetMarginWidth());
	        RegisterProperty<int>("CustomSheetSizeX", obj => obj.GetState_CustomX());
	        RegisterProperty<int>("CustomSheetSizeY", obj => obj.GetState_CustomY());
	        RegisterProperty<int>("CustomSheetZonesX", obj => obj.GetState_CustomXZones());
	        RegisterProperty<int>("CustomSheetZonesY", obj => obj.GetState_CustomYZones());
	        RegisterProperty<int>("CustomSheetMarginWidth", obj => obj.GetState_CustomMarginWidth());
	        RegisterProperty("DocumentBorderStyle", obj => obj.GetState_DocumentBorderStyle());
	        RegisterProperty("WorkspaceOrientation", obj => obj.GetState_WorkspaceOrientation());
	        RegisterProperty<bool>("ShowTemplateGraphics", obj => obj.GetState_ShowTemplateGraphics());
	        // The template identity values come from plain getters rather than GetState_ accessors
	        // and are compared as strings.
	        RegisterProperty<string>("TemplateItemGUID", obj => obj.GetTemplateItemGUID());
	        RegisterProperty<string>("TemplateRevisionGUID", obj => obj.GetTemplateRevisionGUID());
	        RegisterProperty<string>("TemplateRevisionHRID", obj => obj.GetTemplateRevisionHRID());
	        RegisterProperty<string>("TemplateVaultGUID", obj => obj.GetTemplateVaultGUID());
	        RegisterProperty<string>("TemplateVaultHRID", obj => obj.GetTemplateVaultHRID());
	    }

        /// <summary>
        /// This returns true for every contained object, so no child of a document is excluded from
        /// comparison here.
        /// </summary>
        protected override bool AcceptContainedObjectToCompare(ISch_BasicContainer obj)
	    {
	        return true;
	    }

	}
}
