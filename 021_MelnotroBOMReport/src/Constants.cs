/*
 * Holds the report module's name as a single shared constant.
 */
using System.IO;
using Melnotro.BOM.Contracts;
using Melnotro.BOM.Options;
using DXP;
using Path = System.IO.Path;

namespace Melnotro.BOM.Report
{
    public class Constants
    {
        public const string ModuleName = "BomReport";
    }
}
