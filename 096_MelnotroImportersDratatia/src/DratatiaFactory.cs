/*
 * Factory handed out as interface pointers across interop. Each call builds a fresh importer or
 * validator, so callers never share one instance.
 */
using RT_Importer_Dratatia;
using System.Runtime.InteropServices;

namespace Melnotro.Importers.Dratatia;

public class DratatiaFactory : IDratatiaNetFactory
{
	[return: MarshalAs(UnmanagedType.Interface)]
	public IDratatiaFileImporter CreateFileImporter()
	{
        IDratatiaFileImporter pDratatiaFileImporter = new DratatiaFileImporter();
        return pDratatiaFileImporter;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
	public IDratatiaFileValidator CreateFileValidator()
	{
		IDratatiaFileValidator pValidator = new DratatiaFileValidator();
		return pValidator;
	}
}
