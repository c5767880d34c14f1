/*
 * A single settable flag for ignoring pad-to-pad clearance within a footprint, shared by the
 * clearance and physical entities.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IIgnorePadToPad
{
    bool IgnorePadToPadClearanceWithinFootprint { get; set; }
}
