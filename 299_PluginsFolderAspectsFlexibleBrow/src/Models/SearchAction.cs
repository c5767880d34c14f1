/*
 * Flags for search actions. Each member except Unknown (zero) is a separate bit, so several can be
 * combined with bitwise OR.
 */
using System;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models
{
    [Flags]
    public enum SearchAction
    {
        Unknown = 0x0,
        DoNothing = 0x1,
        CancelOldRequest = 0x2,
        StartNewRequest = 0x4,
        LetFinishOneRequest = 0x8,

        DropCache = 0x10,
        FixPageNumberAndOffset = 0x20,
        ContinueFixedOrStart = 0x40
    }
}
