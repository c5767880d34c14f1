namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// An object that owns a description parameter (harness cables and designated cords).
    /// </summary>
    public interface ISchDataDescriptionOwner
    {
        ISchDataParameter GetDescription();

        void SetDescription(ISchDataParameter value);

        void SetOwnerContainerForFieldObjects();
    }
}
