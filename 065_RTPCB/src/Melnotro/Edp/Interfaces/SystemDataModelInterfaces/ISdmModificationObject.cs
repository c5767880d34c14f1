/*
 * Display fields of an object touched by a modification: an image index plus descriptor, name and
 * comment strings.
 */
namespace Melnotro.Edp.Interfaces.SystemDataModelInterfaces
{
    public interface ISdmModificationObject
    {
        int ImageIndex { get; }
        string Descriptor { get; }
        string Name { get; }
        string Comment { get; }
    }
}
