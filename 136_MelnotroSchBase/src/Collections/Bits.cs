/*
 * Keeps a growable array of flags that starts with 32 entries and grows whenever an index past the
 * end is read or written; OpenBit returns the lowest unset index, or -1 when every flag is set.
 */
using System.Collections;

namespace Melnotro.Sch.Base.Collections;

public class Bits : SCHInterfaces.IBits
{
    private readonly BitArray bitArray = new BitArray(32);

    public void SetSize(int argValue) => bitArray.Length = argValue;

    public void SetBit(int argIndex, bool argValue)
    {
        if (bitArray.Length <= argIndex)
        {
            SetSize(argIndex + 1);
        }

        bitArray[argIndex] = argValue;
    }

    /// <summary>
    /// Reading past the end also grows the array, so such a read returns false.
    /// </summary>
    public bool GetBit(int argIndex)
    {
        if (bitArray.Length <= argIndex)
        {
            SetSize(argIndex + 1);
        }


        return bitArray[argIndex];
    }

    public int GetSize() => bitArray.Length;

    public int OpenBit()
    {
        for (int i = 0; i < bitArray.Length; i++)
        {
            if (!bitArray[i])
            {
                return i;
            }
        }

        return -1;
    }
}
