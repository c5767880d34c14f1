/*
 * Debug logging hooks whose three methods have empty bodies, so calls to them record nothing.
 */
using System.Diagnostics;

namespace Melnotro.Importers.Dratatia.Utils;

public class Debug
{
	public static void AddToDebug(string text)
	{
	}

    internal static void AddToDebugBegin(string v)
    {
    }

    internal static void AddToDebugEnd(string v)
    {
    }
}
