using Rt_Schematic;
using RT_Library;

namespace SCH
{
    public static class ISch_ServerInterfaceHelper
    {
        public static ISch_Component LoadComponent(ISch_ServerInterface server, TLibIdentifierKind argLibIdentifierKind, string argLibraryIdentifier, string argDesignItemId)
            => server.LoadComponent(argLibIdentifierKind, argLibraryIdentifier, argDesignItemId);
    }
}
