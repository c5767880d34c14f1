// Stands in for the native host program's preferences of the document kinds it does not reopen at
// its next start: a list kept in memory, each addition printed.
using System;
using System.Collections.Generic;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClientApi
    {
        private readonly List<String> noRestoreKinds = new List<String>();

        public int GetPrefNoRestoreKindCount() => noRestoreKinds.Count;

        public String GetPrefNoRestoreKind(int argIndex) => noRestoreKinds[argIndex];

        public void SetPrefNoRestoreKindAdd(String argKind)
        {
            noRestoreKinds.Add(argKind);
            output.WriteLine("Host: no-restore kind " + argKind);
        }
    }
}
