/*
 * Pairs a pin address with the integer offset assigned to it.
 */
namespace Melnotro.WorkspaceManager.DataModel;

internal class OffsetWrapper
{
    public string PinAddress;
    public int Offset;

    public OffsetWrapper(string aPinAddress, int aOffset)
    {
        PinAddress = aPinAddress;
        Offset = aOffset;
    }
}
