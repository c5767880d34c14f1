/*
 * Collects non-fatal exceptions for a result. The list is created on first use, so
 * PartialExceptions stays null until something is added.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class ResultBase
    {
        public IList<Exception> PartialExceptions { get; set; }

        public void AddException(Exception ex)
        {
            PartialExceptions = PartialExceptions ?? new List<Exception>();
            PartialExceptions.Add(ex);
        }

        public void AddExceptions(IEnumerable<Exception> ex)
        {
            // Null input is ignored and no list is created. An empty sequence still creates the
            // list.
            if (ex == null) return;

            PartialExceptions = PartialExceptions ?? new List<Exception>();
            PartialExceptions.AddRange(ex);
        }
    }
}
