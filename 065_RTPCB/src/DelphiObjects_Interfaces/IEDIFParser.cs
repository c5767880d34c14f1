/*
 * Declares a COM contract for a tokenizer over an IStrings source, set with SetStrings. The caller
 * steps with NextValidToken and reads the current token through GetToken, TokenString and
 * GetResWordID, with PushState and PopState as a pair. Methods bind by slot order, so the
 * declaration order must match the native side.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using DelphiObjects_Interfaces;

namespace DelphiObjects_Interfaces
{
	[Guid("2193FFAF-2C1D-4B06-90C3-367B0955A4A4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
	public interface IEDIFParser
	{
		int PushState();
		int PopState();
		int NextValidToken();
		[return: MarshalAs(UnmanagedType.BStr)]
		string TokenString();
		int SortedResWordsCount();
		[return: MarshalAs(UnmanagedType.BStr)]
		string SortedResWords(int argIndex);
		int GetTokenCharPos();
		void SetTokenCharPos(int argValue);
		int GetLinePos();
		void SetLinePos(int argValue);
		int GetToken();
		int GetResWordID();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_CommonInterfaces.IStrings GetStrings();
		void SetStrings([In, MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argValue);
		void InitializeEDIFSyntax();
	} // IEDIFParser
} // DelphiObjects_Interfaces
