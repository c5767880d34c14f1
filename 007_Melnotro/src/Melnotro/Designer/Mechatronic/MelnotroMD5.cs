using System;
using System.Security.Cryptography;

namespace Melnotro.Designer.Mechatronic
{
  public class MelnotroMD5 : HashAlgorithm
  {
    #region  Constructors

    public MelnotroMD5()
    {
        this.HashSizeValue = 128;
        this.Initialize();
    }
    #endregion

    #region  Methods

    /// <summary>
    /// Initializes the algorithm.
    /// </summary>
    public override void Initialize()
    {
      this.data = new byte[64];
      this.dataSize = 0;
      this.totalLength = 0;

      // Magic initialization constants
      abcd = new ABCDStruct
      {
          A = 0x67452301,
          B = 0xEFCDAB89,
          C = 0x98BADCFE,
          D = 0x10325476
      };
    }

    /// <summary>
    /// Core hashing method.
    /// </summary>
    protected override void HashCore(Byte[] array, int start, int size)
    {
      // Bytes that do not fill a 64-byte block wait in data, and dataSize counts them. For
      // example, 100 bytes with an empty buffer hash one block and leave 36 bytes buffered.
      int startPos = start;
      int endPos = dataSize + size;

      if (endPos >= 64)
      {
        Array.Copy(array, startPos, this.data, this.dataSize, 64 - this.dataSize);
        
        // Process message in 16-word chunks
        MD5Core.GetHashBlock(this.data, ref this.abcd, 0);

        // Process remaining data
        startPos += 64 - this.dataSize;
        endPos -= 64;

        while (endPos >= 64)
        {
          Array.Copy(array, startPos, this.data, 0, 64);
          MD5Core.GetHashBlock(array, ref this.abcd, startPos);
          endPos -= 64;
          startPos += 64;
        }

        // What is left is always under 64 bytes and becomes the new buffered tail.
        this.dataSize = endPos;

        Array.Copy(array, startPos, this.data, 0, endPos);
      }
      else
      {
        Array.Copy(array, startPos, this.data, this.dataSize, size);
        this.dataSize = endPos;
      }
      // totalLength counts bytes. HashFinal converts it to bits.
      totalLength += size;
    }

    /// <summary>
    /// Finalizes the hash.
    /// </summary>
    protected override Byte[] HashFinal()
    {
      // Only the dataSize buffered bytes are passed on for padding together with the total bit
      // length.
      this.HashValue = MD5Core.GetHashFinalBlock(data, 0, dataSize, abcd, totalLength * 8);
      return this.HashValue;
    }

    #endregion

    #region  Fields

    // Local buffer for message data
    private byte[] data;

    // Structure to hold state information for hash calculation
    private ABCDStruct abcd;

    // total length for hash calculation
    private Int64 totalLength;
    private int dataSize;
    #endregion

  }
}
