namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// An object that owns the parameter naming its net (a harness wire).
    /// </summary>
    public interface ISchDataNetNameOwner
    {
        void SetNetName(ISchDataParameter value);

        void SetOwnerContainerForFieldObjects();
    }
}
