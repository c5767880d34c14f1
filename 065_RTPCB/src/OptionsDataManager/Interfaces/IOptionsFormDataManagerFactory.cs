/*
 * COM factory with one creation method for each options page, twenty-one in all. Each returns an
 * IOptionsFormDataManager marshalled as a COM interface pointer, so callers handle every page
 * through the same interface type. Callers bind by slot, so the order of declaration fixes which
 * page each call creates.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace OptionsDataManager.Interfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("F92D23AA-AA49-4102-B3E4-EAF0DB9998C8")]
public interface IOptionsFormDataManagerFactory
{
	/// <summary>
	/// Slot numbering after IUnknown's 0 to 2: CreateManager_General is slot 3 and each later
	/// method adds one, so CreateManager_LastWorkspace is slot 3 + 20 = 23.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_General();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_MouseWheel();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_GeneralSimple();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_View();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Portal();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Transparency();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Navigation();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_DesignInsight();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_ProjectPanel();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_DefaultLocations();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_FileTypes();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_FileTemplates();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_PrinterSettings();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Network();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Backup();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_DesktopLayout();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_FileLocking();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Templates();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_Customizations();
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_ManagedProjects();
	/// <summary>
	/// Last slot; a method added after it leaves slots 3 to 23 where callers expect them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IOptionsFormDataManager CreateManager_LastWorkspace();
}
