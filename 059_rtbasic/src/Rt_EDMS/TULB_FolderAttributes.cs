using System;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault folder's attributes (a set of bits; the system folder's is <c>Consts.cFolderAttributes_SystemFolder</c>).
    /// </summary>
    [Flags]
    public enum TULB_FolderAttributes
    {
        eFolderAttribute_PlacementNotAllowed = 1 << 1,
    }
}
