namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// An object of the design core that a violation or a compiled item can point at.
    /// </summary>
    public interface ICoreObject
    {
        bool IsPartOfReuseBlock();
    }
}
