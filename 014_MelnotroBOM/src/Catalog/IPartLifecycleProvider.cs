/*
 * A named and described source of lifecycle states, with the states it defines.
 */
namespace Melnotro.BOM.Catalog
{
    public interface IPartLifecycleProvider
    {
        string Id { get; }
        string Name { get;}
        string VerifiedDescription { get; }

        IPartLifecycles Lifecycles { get; }
    }
}
