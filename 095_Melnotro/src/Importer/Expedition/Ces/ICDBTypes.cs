using System.Runtime.InteropServices;

namespace Melnotro.Importer.Expedition.Ces;

public static class ICDBTypes
{
    /// <summary>
    /// The byte-array fields are managed references, so this layout is not the 80-byte on-disk
    /// layout. How it is read depends on ReadStruct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TDbHeader {
        public byte[] Data;                  // array[0..79] of byte;
        public uint FileCount;
        public uint DirectoryOffsetAbs;      // Absolute directory offset
        public int DirectoryHeaders;         // Dir header count

        public TDbHeader()
        {
            FileCount = 0u;
            DirectoryOffsetAbs = 0u;
            DirectoryHeaders = 0;
            Data = new byte[80];
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TDbDirectoryFileHeader {
        public ulong ControlPointer;     // Unknown control value, can be sum of strings probably
        public uint FileNameLength;
        public byte[] FileName;              // array[0..159] of byte (max length)
        /// <summary>
        /// The field is 56 bytes, but only 53 of them hold the id.
        /// </summary>
        public byte[] Data2;                 // array[0..55] of byte;  UCS2 is not enough for that! It is 53 bytes only!
        public uint DataSize;
        public uint DataOffsetAbs;           // Leading offset to data from the begin of the file
        public uint[] Data3;                 // array[0..4] of longint; //probably directory entry for the catalog

        public TDbDirectoryFileHeader()
        {
            ControlPointer = 0ul;
            FileNameLength = 0u;
            DataSize = 0u;
            DataOffsetAbs = 0u;
            FileName = new byte[160];        // UCS2 string that stores only filename. Long path is not stored, unfortunately. Can be relative, aka start with \, as well.
            Data2 = new byte[56];            // UCS2 file storage id. It is not enough for that! It is 53 bytes only!
            Data3 = new uint[5];             // some metadata offset, crumbs and so on.
        }
    }

    public class PDbDirectoryFileHeader
    {
        public ICDBTypes.TDbDirectoryFileHeader Value;
    }

    public class PDbFileHeader
    {
        public  ICDBTypes.TDbFileHeader Value;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TDbDirectoryHeader {
        public uint FileCount;         // directory header for a number of files, counter part of TDbHeader.DirectoryHeaders
        public uint DirectoryLength;   // directory length, should be same as FileCount*SizeOf(TDbDirectoryFileHeader) + unknown tail
        public uint OffsetToData;      // absolute offset in the stream where the Data starts
        /// <summary>
        /// A value of 0 ends the chain of directory headers.
        /// </summary>
        public uint NextHeaderOffsetAbs; // offset to next DirectoryHeader  => 0 when it is the last one
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TDbFileDataHeader {
        /// <summary>
        /// A negative DataId means compressed. 0x51000001 has its top bit clear, so as an int it is
        /// positive.
        /// </summary>
        public int DataId;    // 0x50000001 = uncompressed, 0x51000001= compressed zip => when it is compressed it is value < 0
        public byte One;      // = 1; some strange constant? 
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TDbFileHeader {
        /// <summary>
        /// This length includes the 5-byte data header, which Init subtracts for the first block.
        /// </summary>
        public uint DataLength;             // length od data. Just a header for that 1 sub-stream!
        public uint PageLength;             // something similar to data length => they can be combined
        public uint Data1;                  // this is zero 0.
        public uint NextBlockOffsetAbs;     // The offset of the next sub-stream.  Or next poor/individual data:D
    }
}
