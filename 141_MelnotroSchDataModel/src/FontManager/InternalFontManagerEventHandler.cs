/*
 * Answers font manager callbacks by creating System.Drawing font families and fonts and handing
 * each out as a GCHandle turned into a pointer. The matching destroying callbacks turn the pointer
 * back into its handle and free it. Font families are looked up in the installed font collection,
 * which is built only on first use. A family name that FontFamily rejects yields a zero handle,
 * which the family destroying callback skips.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using RT_SchDataModel;
using GCHandle = System.Runtime.InteropServices.GCHandle;

namespace Melnotro.Sch.DataModel.FontManager;

internal class InternalFontManagerEventHandler : ISchDataFontManagerEventHandler
{
	public InternalFontManagerEventHandler()
	{
		fontCollection = new Lazy<InstalledFontCollection>(() => new InstalledFontCollection());
	}

	#region Implementation of ISchDataFontManagerEventHandler
	public void HandleFontCreating(string name, out nint fontFamilyHandle)
	{
		try
		{
			var fontFamily = new FontFamily(name, fontCollection.Value);
			fontFamilyHandle = GCHandle.ToIntPtr(GCHandle.Alloc(fontFamily));
		}
		catch (ArgumentException)
		{
			fontFamilyHandle = IntPtr.Zero;
		}
	}

	public void HandleFontDestroying(nint fontFamilyHandle)
	{
		if (fontFamilyHandle == IntPtr.Zero)
			return;
		var handle = GCHandle.FromIntPtr(fontFamilyHandle);
		handle.Free();
	}

	/// <summary>
	/// Sizes pass through unchanged.
	/// </summary>
	public int HandleFontSizeNormalizing(int size) => size;

	/// <summary>
	/// A font made from the logical font description (face, height in pixels, weight, italic,
	/// underline, strike-out); the handle keeps it alive until HandleIndirectFontDestroying.
	/// </summary>
	public void HandleIndirectFontCreating(ISchDataFontInfo fontInfo, out nint handle)
	{
		var style = FontStyle.Regular;
		// Weights of 700 or more count as bold, so a weight of 600 stays regular.
		if (fontInfo.GetWeight() >= 700) style |= FontStyle.Bold;
		if (fontInfo.GetItalic() != 0) style |= FontStyle.Italic;
		if (fontInfo.GetUnderLine() != 0) style |= FontStyle.Underline;
		if (fontInfo.GetStrikeOut() != 0) style |= FontStyle.Strikeout;
		// Height may be negative, so its absolute value is used with a floor of 1 pixel: -12 gives
		// a 12-pixel font and 0 gives 1 pixel.
		var font = new Font(fontInfo.GetFaceName(), Math.Max(1, Math.Abs(fontInfo.GetHeight())), style, GraphicsUnit.Pixel);
		handle = GCHandle.ToIntPtr(GCHandle.Alloc(font));
	}

	public void HandleIndirectFontDestroying(nint handle)
	{
		var gcHandle = GCHandle.FromIntPtr(handle);
		(gcHandle.Target as Font)?.Dispose();
		// The font is disposed before the handle is freed, since the handle is the only reference
		// held to it here.
		gcHandle.Free();
	}

	#endregion
	private readonly Lazy<InstalledFontCollection> fontCollection;
}
