namespace Melnotro.Sch.Core.Design;

/// <summary>
/// Picks a link's system design interface and signal names among its connections' names: a named
/// interface wins over none, then the names that sort first (ignoring case), so the result does
/// not depend on the order the connections come in. Starts empty (default).
/// </summary>
public struct BestEsdInterfaceAndSignalFinder
{
    public string BestInterfaceName { get; private set; }

    public string BestSignalName { get; private set; }

    public void AddCandidate(string interfaceName, string signalName)
    {
        interfaceName ??= string.Empty;
        signalName ??= string.Empty;
        if (interfaceName.Length == 0 && signalName.Length == 0)
            return;
        if (BestInterfaceName == null || IsBetter(interfaceName, signalName))
        {
            BestInterfaceName = interfaceName;
            BestSignalName = signalName;
        }
    }

    private bool IsBetter(string interfaceName, string signalName)
    {
        if ((interfaceName.Length > 0) != (BestInterfaceName.Length > 0))
            return interfaceName.Length > 0;
        int byInterface = string.Compare(interfaceName, BestInterfaceName, StringComparison.OrdinalIgnoreCase);
        return byInterface != 0 ? byInterface < 0 : string.Compare(signalName, BestSignalName, StringComparison.OrdinalIgnoreCase) < 0;
    }
}
