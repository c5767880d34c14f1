using System;
using System.Runtime.InteropServices;

namespace Melnotro.Edp.Classes.Utils
{
    /// <summary>
    /// Window calls the host's dialogs make (the simulation model editor, 311, sets its dialog's owner).
    /// </summary>
    public static class DialogsExtensions
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }
}
