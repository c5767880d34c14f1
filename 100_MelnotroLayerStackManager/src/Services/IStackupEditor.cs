/*
 * Declares stackup-wide editing: a checked update of the stackup data, and an operation that makes
 * the stackup symmetric by the chosen mirroring option.
 */
namespace Melnotro.LayerStackManager.Services;

public interface IStackupEditor : IStackupEntityEditor
{
    #region Stackup editing

    bool CanUpdateStackup(IStackupData stackupData);

    void UpdateStackup(IStackupData stackupData);

    void MakeStackupSymmetric(IStackupData stackupData, MakeStackupSymmetricOptions selectedOption);

    #endregion Stackup editing
}

/// <summary>
/// Selects which part of the stackup is mirrored and in which direction.
/// </summary>
public enum MakeStackupSymmetricOptions
{
    MirrorTopHalfDown,
    MirrorBottomHalfUp,
    MirrorAllDown,
    MirrorAllUp
}
