/*
 * Lets an object supply its own data model image index.
 */
namespace Melnotro.Har.Core.UDM.ExtraObjects.Interfaces;


public interface ISpecifyImageIndex
{
    public int DM_ImageIndex();
}
