using System;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

using RT_ClientServerInterface;
using PT_DXPLibrary;
using Common;

namespace DXP
{
	/// <summary>
	/// Represents a method that handles DXP application commands.
	/// The 'CommandProc' methods in 'DXP_API.cs' files are examples of this type.
	/// </summary>
	/// <param name="argContext">The currently active server document (may be a <see cref="DocumentObjectLib.ISch_ServerDocument"/>).</param>
	/// <param name="argParameters">A 'StringBuilder' containing the command parameters.</param>
	public delegate void CommandProc(
		IServerDocumentView argContext,
		[MarshalAs(UnmanagedType.LPWStr)]StringBuilder argParameters);


	/// <summary>
	/// Represents a method that handles dynamic menu items.
	/// The 'GetStateProc' methods in 'DXP_API.cs' files are examples of this type.
	/// </summary>
	/// <param name="argContext">The currently active server document (may be a <see cref="DocumentObjectLib.ISch_ServerDocument"/>).</param>
	/// <param name="argParameters">A 'StringBuilder' containing the command parameters.</param>
	/// <param name="Enabled">Specifies if the menu item should be enabled.</param>
	/// <param name="Checked">Specifies if the menu item should be checked.</param>
	/// <param name="Visible">Specifies if the menu item should be displayed.</param>
	/// <param name="Caption">A 'StringBuilder' containing the dynamic menu item caption text.</param>
	/// <param name="ImageFile">A 'StringBuilder' containing the dynamic menu item image path.</param>
	public delegate void GetStateProc(
		IServerDocumentView argContext,
		[MarshalAs(UnmanagedType.LPWStr)]StringBuilder argParameters,
		ref bool Enabled,
		ref bool Checked,
		ref bool Visible,
		[MarshalAs(UnmanagedType.LPWStr)]StringBuilder Caption,
		[MarshalAs(UnmanagedType.LPWStr)]StringBuilder ImageFile);
	

	/// <summary>
	/// Represents a method used to dispatch the Invoke method of timer callbacks.
	/// </summary>
	public delegate void HandleTimerEventCallback(UInt32 argID);



	/// <summary>
	/// This enumeration indicates some well-known DXP Cursors cIndexes. The cursor indices in this
	/// list are de facto Windows-specific, and must NOT be reordered. Any new ones must be appended to
	/// the list. 
	/// </summary>
	public enum CursorIndex : int
	{
		/// <summary>
		/// Values are fixed by the host and must keep their numbers; -5 is absent from this list,
		/// so do not renumber to close the gap.
		/// </summary>
		crDefault = 0,
		/// <summary>
		/// Negative values index built-in cursors; new entries must be appended with their
		/// host-defined value, never reordered.
		/// </summary>
		crNone = -1,
		crArrow = -2,
		crCross = -3,
		crIBeam = -4,
		crSizeNESW = -6,
		crSizeNS = -7,
		crSizeNWSE = -8,
		crSizeWE = -9,
		crUpArrow = -10,
		crHourGlass = -11,
		crDrag = -12,
		crNoDrop = -13,
		crHSplit = -14,
		crVSplit = -15,
		crMultiDrag = -16,
		crSQLWait = -17,
		crNo = -18,
		crAppStart = -19,
		crHelp = -20,
		crHandPoint = -21,
		crSizeAll = -22,
	};

	/// <summary>
	/// Factory invoked when the host needs an options page instance.
	/// </summary>
	public delegate RT_ClientServerInterface.IOptionsPage DelegateCreateOptionsPage();

	/// <summary>
	/// Returns an HRESULT-style int and hands back the interface pointer through the out parameter.
	/// </summary>
	internal delegate int InterfaceEntry( out IntPtr ptr );

	/// <summary>
	/// LPStruct marshals the Guid by reference as the native side expects; the int result is a
	/// status code and result holds the pointer on success.
	/// </summary>
	public delegate int GetHardInterfaceByDispatchMethod([In, MarshalAs(UnmanagedType.LPStruct)]Guid guid, IntPtr instance, out IntPtr result);

	/// <summary>
	/// Zero is Unknown, so a default-initialised value never claims a specific runtime.
	/// </summary>
	public enum DotNetRuntime
	{
		Unknown = 0,
		NetCore = 1,
		NetFramework = 2,
		NetNative = 3,
		Mono = 4
	}

	/// <summary>
	/// Builder-style: each With method returns the handler so filters can be chained before
	/// RegisterHandler.
	/// </summary>
	public interface IFilteredNotificationHandler  : RT_ClientServerInterface.INotificationHandler, IDisposable
	{
		/// <summary>
		/// Composed from the values passed to the With methods.
		/// </summary>
		string Filter{ get; }

		IFilteredNotificationHandler WithServer(IServerModule server);
		IFilteredNotificationHandler WithParameter( string parameterName, string parameterValue);
		IFilteredNotificationHandler WithType( string type );
		IFilteredNotificationHandler WithCode( System.Int32 codes );

		/// <summary>
		/// Handlers must be unregistered, or disposed, to stop receiving notifications.
		/// </summary>
		void RegisterHandler();
		void UnregisterHandler();
	} //IFilteredNotificationHandler

} //namespace DXP
