using RT_SchDataModel;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// A harness object that can be a part associated with another object (a harness component placed
    /// as a crimp, seal or plug of its owner): whether it is one, its owner, and the owner's setting.
    /// </summary>
    public interface ISchDataHarnessAssociatedPart
    {
        bool IsAssociatedPart { get; }

        ISchDataObject AssociatedPartOwner { get; }

        void SetAssociatedPartOwner(ISchDataObject owner);
    }
}
