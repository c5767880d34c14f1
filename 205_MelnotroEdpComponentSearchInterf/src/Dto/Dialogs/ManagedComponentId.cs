namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;

/// <summary>
/// A managed component chosen in a search dialog: its vault and item, and the revision when the
/// dialog returns one.
/// </summary>
public class ManagedComponentId
{
    public string VaultGuid { get; set; }

    public string ItemGuid { get; set; }

    public string RevisionGuid { get; set; }
}
