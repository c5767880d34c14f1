/*
 * Reports the TrueType fonts that a board found missing when it was loaded. Check accepts only
 * IPCB_Board2 objects and returns null for anything else. It then creates a fresh per-call
 * context. GetViolationsCount fills that context's name list from the board's indexed accessor and
 * returns the board's count. A HealthCheckAbsentTTFontsRecord carrying the count and the collected
 * names is built only when that count is positive.
 */
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{

    public class AbsentTTFontCheck : HealthCheckBase
    {
        public override RT_PCB.THealthCheckId HealthCheckId() => RT_PCB.THealthCheckId.eHealthCheckAbsentTTFont;

        public override string GetAnalyticsName()
        {
            return "PCBBoard.Count.AbsentTTF";
        }

        protected override bool IsTypeForCheck(IAgileObject argObject) => argObject as PCBInterfaces.IPCB_Board2 != null;

        public override RT_PCB.IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive))
            {
                return null;
            }

            // A new context on each call keeps names from an earlier board out of this board's
            // record.
            var uniqueContext = new AbsentTTFontCheckUniqueContext();

            int violationsCount = GetViolationsCount(argPrimitive, argContext, uniqueContext);

            // A zero or negative count means nothing was missing, so no record is produced.
            if (violationsCount <= 0)
            {
                return null;
            }

            return new Records.HealthCheckAbsentTTFontsRecord(HealthCheckId(), violationsCount, uniqueContext.FontNames);
        }

        protected override int GetViolationsCount(IAgileObject argObject, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext argUniqueContext)
        {
            // The context must be this check's own private type, because the font names are
            // written into it; a null or foreign context throws ArgumentException.
            if (!(argUniqueContext is AbsentTTFontCheckUniqueContext))
            {
                throw new ArgumentException(nameof(argUniqueContext));
            }

            PCBInterfaces.IPCB_Board2 board = argObject as PCBInterfaces.IPCB_Board2;
            AbsentTTFontCheckUniqueContext uniqueContext = argUniqueContext as AbsentTTFontCheckUniqueContext;
            int count = board.AbsentTTFontsDetectedOnLoadCount();

            // Names are added in index order, so the list length equals the returned count; for
            // example, a count of 2 adds the entries at 0 and 1.
            for (int i = 0; i < count; ++i)
            {
                uniqueContext.FontNames.Add(board.GetAbsentTTFontDetectedOnLoad(i));
            }

            return count;
        }

        /// <summary>
        /// Per-call holder for the collected names; the constructor starts it with an empty list.
        /// </summary>
        private class AbsentTTFontCheckUniqueContext : IHealthCheckUniqueContext
        {
            private IList<string> fontNames;

            public AbsentTTFontCheckUniqueContext()
            {
                fontNames = new List<string>();
            }

            public IList<string> FontNames
            {
                get => fontNames;
                set => fontNames = value;
            }
        }
    }
}
