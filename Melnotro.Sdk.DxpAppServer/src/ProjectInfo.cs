using System;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A project of the projects service: its GUID, name and when it was last changed.
    /// </summary>
    public class ProjectInfo
    {
        public string GUID { get; set; }

        public string Name { get; set; }

        public DateTime LastModifiedAt { get; set; }
    }
}
