/*
 * A single settable flag for ignoring keepout primitive clearance, shared by the clearance and
 * physical page entities.
 */
namespace ConstraintsManager.Contracts.Integration.IPP.Pages;

public interface IIgnoreKeepoutPrimitivesClearance
{
    bool IgnoreKeepoutPrimitivesClearance { get; set; }
}
