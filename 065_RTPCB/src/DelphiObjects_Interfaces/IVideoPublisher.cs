/*
 * Declares a flag enum and a policy enum, each with First and Last constants bounding its range.
 * It also declares a COM contract for a video publisher that exposes its settings, computes output
 * dimensions from an image size and holds a first-page switch.
 */
using System;
using System.Runtime.InteropServices;
using WS_Interfaces;

namespace DelphiObjects_Interfaces
{
	/// <summary>
	/// A byte enum with one member, so First and Last are the same value.
	/// </summary>
	public enum TAmazonFlag : byte
	{
		eAmazonFlag_HideProgress
	} // TAmazonFlag
	public static class TAmazonFlagConsts
	{
		public const TAmazonFlag First = TAmazonFlag.eAmazonFlag_HideProgress;
		public const TAmazonFlag Last = TAmazonFlag.eAmazonFlag_HideProgress;
	}

	public enum TAmazonPolicy : byte
	{
		eACL_Private,
		eACL_PublicRead,
		eACL_PublicReadWrite,
		eACL_AuthenticatedRead,
		// Part 167's upload policy: an object of the same name is replaced.
		DuplicatePolicy_Replace
	} // TAmazonPolicy
	public static class TAmazonPolicyConsts
	{
		public const TAmazonPolicy First = TAmazonPolicy.eACL_Private;
		public const TAmazonPolicy Last = TAmazonPolicy.DuplicatePolicy_Replace;
	}

	[Guid("122724AB-3E9E-498A-A142-F94D8F102C2F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IVideoPublisher
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IWSM_PublishMultimediaSettings Settings();
		/// <summary>
		/// Takes the image size by value and returns six values only through out parameters, with
		/// no return value.
		/// </summary>
		void GetOutputDimensions(int argImageWidth, int argImageHeight, out int argTargetWidth, out int argTargetHeight, out int argx, out int argy, out int argW, out int argH);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetFirstPage();
		void SetFirstPage([In, MarshalAs(UnmanagedType.I1)] bool argValue);
	} // IVideoPublisher
} // DelphiObjects_Interfaces
