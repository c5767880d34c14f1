using System;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A released revision of a managed assembly (a harness or board project) that a connection can name: its GUID,
    /// release date and the text shown for it. Two revisions with the same values are equal.
    /// </summary>
    public struct AssemblyRevision
    {
        public string Guid { get; set; }

        public DateTime ReleaseDate { get; set; }

        public string DisplayName { get; set; }
    }
}
