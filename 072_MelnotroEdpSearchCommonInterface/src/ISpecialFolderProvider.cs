namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// The folders of the design host the searches keep their data in.
/// </summary>
public interface ISpecialFolderProvider
{
    string GetMelnotroAllUserApplicationData();
}
