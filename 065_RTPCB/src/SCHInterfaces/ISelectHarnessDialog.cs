using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Lets the user choose one of a connector's harness types (given separated by semicolons); GetHarness gives the one chosen by the last run.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectHarnessDialog
    {
        bool Run(string harnessList);
        string GetHarness();
    }
}
