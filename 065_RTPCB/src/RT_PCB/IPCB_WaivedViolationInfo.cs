/*
 * Declares a COM contract for waiver details on a violation: author, comment and creation time,
 * each with a getter and a setter, plus a permission query for changing the author.
 */
using System;
using RT_Parameters;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("5E6658DC-84D4-4888-A45C-DF4595EEE628")]
	public interface IPCB_WaivedViolationInfo
	{
		[return: MarshalAs(UnmanagedType.I1)]
		bool CanChangeAuthor ();

		[return: MarshalAs (UnmanagedType.Interface)]
		IPCB_AuthorInfo GetAuthor ();

		/// <summary>
		/// The creation time crosses as a plain double, and this interface fixes no epoch or unit
		/// for it.
		/// </summary>
		double GetCreatedAt ();

		string GetComment ();

		void SetAuthor ([In, MarshalAs (UnmanagedType.Interface)] IPCB_AuthorInfo argValue);

		void SetComment ([In] string argValue);

		void SetCreatedAt (double argValue);

		/// <summary>
		/// Clone returns a new object, while CopyTo writes into an existing argDest.
		/// </summary>
		[return: MarshalAs (UnmanagedType.Interface)]
		IPCB_WaivedViolationInfo Clone ();

		void CopyTo ([In, MarshalAs (UnmanagedType.Interface)] IPCB_WaivedViolationInfo argDest);
	}
}
