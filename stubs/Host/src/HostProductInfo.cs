// Stands in for the native host program's product information (RT_ClientServerInterface.IProductInfo):
// the host stand-in's product names no sections or values, its UI features are the callers'
// defaults, its PCB documents are of kind "PCB" and it has no main image list.
using System;
using RT_ClientServerInterface;

namespace Host
{
    public class HostProductInfo : IProductInfo
    {
        public bool SupportsUIFeature(String argFeature, bool argDefault) => argDefault;

        public String GetValue(String argSection, String argName) => String.Empty;

        public bool TryGetValue(String argSection, String argName, out String argValue)
        {
            argValue = null;
            return false;
        }

        public String GetPCBDocumentKind() => "PCB";

        public IntPtr MainImageListHandle() => IntPtr.Zero;
    }
}
