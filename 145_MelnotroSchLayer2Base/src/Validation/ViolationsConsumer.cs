/*
 * Adds a batch of violations to a violations manager, clearing the manager first if asked, then
 * sorts once and logs counts and elapsed time. The empty Init only makes sure the static
 * constructor has created the logger.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Validation;
using NLog;

namespace Melnotro.Sch.Layer2Base.Validation
{
    public class ViolationsConsumer : IViolationsConsumer
    {
        #region Log

        private static readonly Logger Logger;

        static ViolationsConsumer()
        {
            Logger = LogManager.GetCurrentClassLogger();
        }

        public static void Init() { }
        #endregion

        public void Consume(IEnumerable<IViolationBase> violations, IViolationsManager violationsManager, bool deleteExisting)
        {
            var sw = System.Diagnostics.Stopwatch.StartNew();

            // The check runs before anything is cleared, so a null manager leaves no partial
            // state.
            if (violationsManager == null) 
                throw new ArgumentException("ViolationsManager can't be null.");

            if (deleteExisting)
                violationsManager.ClearViolations();
            
            var numberOfViolations = 0;
            foreach (var violation in violations)
            {
                violationsManager.AddViolation(violation);
                numberOfViolations++;
            }
            
            violationsManager.Sort();
            // Placeholder {3} is the elapsed TimeSpan shown as seconds and milliseconds. {1} is
            // the manager's total after the additions, which includes earlier violations when
            // deleteExisting is false.
            Logger.Info("({3:s\\.fff} s) ViolationsConsumer (Incoming violations:{0}, Total violations:{1}, Delete existing:{2})",
                numberOfViolations, violationsManager.GetViolations().Count, deleteExisting, sw.Elapsed);
        }
    }
}
