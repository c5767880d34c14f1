/*
 * Pairs a sheet with a DateTime; both are fixed at construction and appear as the values of the
 * cache copy map.
 */
using Melnotro.Sch.DataModel.Objects;
using System;

namespace Melnotro.Sch.Core.SheetsCache
{
    public class SheetInfo
    {
        public SchDataSheet Sheet { get; }
        public DateTime LastWriteTime { get; }

        public SheetInfo(SchDataSheet sheet, DateTime lastWriteTime)
        {
            Sheet = sheet;
            LastWriteTime = lastWriteTime;
        }
    }
}
