/*
 * Shared fields for every assembly tree record: identity, display name, lock and visibility flags,
 * and a ParentId link to the parent.
 */
namespace Melnotro.OptionsPages.Service.Models.MultiboardAssembly;

public abstract class MultiboardAssemblyDataBase
{
    public string Id { get; set; }

    public string Name { get; set; }

    public bool IsLocked { get; set; }

    public bool IsVisible { get; set; }

    public string ParentId { get; set; }
}
