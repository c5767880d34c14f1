namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// A compiled object that a text reference can point at: its schematic handle, the text shown
    /// for it and the id a cross-probe to it uses.
    /// </summary>
    public interface IReferenceObjectInfo
    {
        string SchHandle { get; }

        string DisplayText { get; }

        string CrossProbe { get; }
    }
}
