using System;
using System.IO;

// Melnotro API imports:

// eXtension methods for Melnotro API classes:

namespace Melnotro.Importers.Expedition
{
// Contains miscellaneous Expedition import utility methods and properties.
public static class MEUtils
{
public const string FIXUP_FILE_EXT = ".Fixup.CSV";

/* This delimiter *cannot* be a ',' since that will break the CSV parser. 
This is true even if the char is enclosed in double-quotes. */
public const char FIXUP_CHAR_DELIM = '|';
public const string FIXUPPATH_ENV_VARIABLE = "MentorLibraryFixupPath";


	/// <summary>
	/// Maps a file extension, in any case, to an import file type. A .PCB or .EXPPCB file counts as
	/// a design only when Layout/LayoutDB.lyt exists next to it. Otherwise, and for any other
	/// extension, the type is Unknown.
	/// </summary>
	public static RT_Importer_Expedition.TMEFileType GetMEFileType(String fileName)
	{
    	String tmpFileExt;
    	RT_Importer_Expedition.TMEFileType tmpMEFileType = RT_Importer_Expedition.TMEFileType.FileType_Unknown;
    	tmpFileExt = System.IO.Path.GetExtension(fileName).ToUpper();

    	if (tmpFileExt.Equals(".LMC")) 
		{
        	tmpMEFileType = RT_Importer_Expedition.TMEFileType.PcbLibrary;

		} 
		else if (tmpFileExt.Equals(".PCB") || tmpFileExt.Equals(".EXPPCB"))
		{
        	// Unnull guards against GetDirectoryName returning null for a root or bare name, which
        	// Path.Combine would reject.
        	if (System.IO.File.Exists(System.IO.Path.Combine(DXP.StringUtils.Unnull(System.IO.Path.GetDirectoryName(fileName)),"Layout/LayoutDB.lyt")))
		   	{
            	tmpMEFileType = RT_Importer_Expedition.TMEFileType.PcbDesign;
        	}

    	} else if (tmpFileExt.Equals(".PDB")) 
		{
        	tmpMEFileType = RT_Importer_Expedition.TMEFileType.eMEFile_Design_Unblessed;

    	} else if (tmpFileExt.Equals(".CEL")) 
		{
        	tmpMEFileType = RT_Importer_Expedition.TMEFileType.MECellDBPartition;

    	} else if (tmpFileExt.Equals(".PSK")) 
		{
        	tmpMEFileType = RT_Importer_Expedition.TMEFileType.MEPadstackDB;
    	}

    	return tmpMEFileType;

	}

} //End of MEUtils
} //End of Namespace
