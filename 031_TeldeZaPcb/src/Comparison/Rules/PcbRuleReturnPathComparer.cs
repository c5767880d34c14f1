/*
 * Compares return path rules. It registers the gap limit, impedance profile id, anti-pad use and
 * stitching via distance settings after the base properties, and adds the reference net settings
 * only when PcbHelper reports via detection as available.
 */
#nullable enable

using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Converters;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

internal class PcbRuleReturnPathComparer<TObj> : PcbRuleComparer<TObj>
    where TObj : RT_PCB.IPCB_ReturnPathRule
{
    /// <summary>
    /// Each comparer creates its own converter instance, which only ReferenceNetKind uses.
    /// </summary>
    protected PcbReferenceNetKindConverter PcbReferenceNetKindConverter { get; } = new PcbReferenceNetKindConverter();
    public PcbRuleReturnPathComparer(PcbComparer parent, IComparisonContext context)
        : base(parent, context)
    {
    }
    
    protected override string GetKind(TObj obj) => "RuleReturnPath";
    
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Only the two distances pass Parent.SizeComparer besides the size converter; the other
        // properties here give no comparer.
        RegisterProperty(
            "GapLimit", 
            obj => obj.GetState_GapLimit(),
            comparer: Parent.SizeComparer,
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_GapLimit()));

        RegisterProperty( "ImpedanceProfileId", obj => obj.GetState_ImpedanceProfileId());
        
        RegisterProperty( "UseAntiPads", obj => obj.GetState_UseAntiPads());
        
        RegisterProperty(
            "MaxStitchViaDistanceEnabled", 
            obj => obj.GetState_MaxStitchViaDistanceEnabled());
        
        // This distance is registered with no ignore function tied to the enabled flag above, so
        // the two are registered independently.
        RegisterProperty(
            "MaxStitchViaDistance", 
            obj => obj.GetState_MaxStitchViaDistance(),
            comparer: Parent.SizeComparer,
            converter: Parent.SizeConverter, getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxStitchViaDistance()));

        
        // The check runs once, when properties are registered. If it returns false, neither
        // reference net property exists for this comparer.
        if (PcbHelper.IsPCBRulesReturnPathViaDetectionAvailable())
        {
            RegisterProperty(
                "ReferenceNetKind", 
                obj => obj.GetState_ReferenceNetKind(),
                converter: PcbReferenceNetKindConverter, getPropertyMetadataFunc: obj => obj.GetState_ReferenceNetKind().ToString());
            // The reference net is registered with no converter or metadata function.
            RegisterProperty("ReferenceNet", obj => obj.GetState_ReferenceNet());
        }
    }
}
