/*
 * Helpers for PCB layer colour lookup and coordinate rectangles. LayerColor fetches the PCB server
 * module and its system options on every call. It wraps each one in ComObjectReleaser so that both
 * are released when the method returns.
 */
namespace Melnotro.Edp.Classes;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using System;
using System.Drawing;

// General-purpose Melnotro types extensions
public static partial class Extensions
{
    public static uint LayerColor(this Basic.TV7_Layer layer)
    {
        var serverInterface = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as RT_PCB.IPCB_ServerInterface;
        using var serverReleaser = new ComObjectReleaser(serverInterface);

        var sysOptions = serverInterface.GetState_SystemOptions();
        using var sysOptionsReleaser = new ComObjectReleaser(sysOptions);

        return sysOptions.GetState_LayerColors_V7(layer);
    }

    public static Basic.TCoordRect InflateRect(this Basic.TCoordRect rect, int dx, int dy)
    {
        return new Basic.TCoordRect {
            Left = rect.Left - dx, Right = rect.Right + dx,
            Bottom = rect.Bottom - dy, Top = rect.Top + dy
        };
    }

    /// <summary>
    /// Normalizes the corners so X and Y take the smaller edges and the sizes are never negative;
    /// for example Left 10, Right 2, Bottom 0, Top 5 give X 2, Y 0, width 8 and height 5.
    /// </summary>
    public static Rectangle ToRectangle(this Basic.TCoordRect rect) =>
        new () {
            X = Math.Min(rect.Left, rect.Right), Y = Math.Min(rect.Top, rect.Bottom),
            Width = Math.Abs(rect.Left - rect.Right), Height = Math.Abs(rect.Bottom - rect.Top)
        };
}
