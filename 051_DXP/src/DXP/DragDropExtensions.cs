using System.Runtime.InteropServices;
using RT_DragDrop;

namespace DXP
{
	/// <summary>What a dropped object tells, read so that a failing host call gives nothing.</summary>
	public static class DragDropExtensions
	{
		public static string GetSymbolParametersSafe(this IDragDropLibraryComponent component)
		{
			try
			{
				return component?.GetSymbolParameters() ?? string.Empty;
			}
			catch (COMException)
			{
				return string.Empty;
			}
		}
	}
}
