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

    private bool IsBetter(string interfaceName, string signalName) =>
        AreBetterEsdInterfaceAndSignalNames(interfaceName, BestInterfaceName, signalName, BestSignalName);

    /// <summary>
    /// Whether the new pair of names wins over the current one by the rule above; an empty new pair
    /// never wins, and any pair wins over none (null or empty).
    /// </summary>
    public static bool AreBetterEsdInterfaceAndSignalNames(string newInterfaceName, string currentInterfaceName,
        string newSignalName, string currentSignalName)
    {
        newInterfaceName ??= string.Empty;
        newSignalName ??= string.Empty;
        currentInterfaceName ??= string.Empty;
        currentSignalName ??= string.Empty;
        if (newInterfaceName.Length == 0 && newSignalName.Length == 0)
            return false;
        if (currentInterfaceName.Length == 0 && currentSignalName.Length == 0)
            return true;
        if ((newInterfaceName.Length > 0) != (currentInterfaceName.Length > 0))
            return newInterfaceName.Length > 0;
        int byInterface = string.Compare(newInterfaceName, currentInterfaceName, StringComparison.OrdinalIgnoreCase);
        return byInterface != 0 ? byInterface < 0 : string.Compare(newSignalName, currentSignalName, StringComparison.OrdinalIgnoreCase) < 0;
    }
}
