namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// What the part search's and the part requests' host helpers share; the part request commands
/// are built over it.
/// </summary>
public interface IDxpHelperCommon
{
    /// <summary>The actions of the host's action tree of that name.</summary>
    IEnumerable<IDxpCommand> EnumCommandsByTreeName(string treeName);

    /// <summary>Forgets the command trees read, so they are read again from the host.</summary>
    void ResetCache();
}
