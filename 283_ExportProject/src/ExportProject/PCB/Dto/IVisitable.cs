namespace ExportProject.PCB.Dto;

/// <summary>
/// An exported board object that a visitor walks.
/// </summary>
public interface IVisitable
{
    void Accept(IPcbObjectVisitor visitor);
}
