using System;
using System.IO;

namespace DXP
{
    /// <summary>
    /// Project files by their names: a project's file has a .Prj* extension (.PrjPcb, .PrjMbd ...).
    /// </summary>
    public static class ProjectsHelper
    {
        public static bool IsProjectFile(string fileName) =>
            Path.GetExtension(fileName ?? string.Empty).StartsWith(".Prj", StringComparison.OrdinalIgnoreCase);
    }
}
