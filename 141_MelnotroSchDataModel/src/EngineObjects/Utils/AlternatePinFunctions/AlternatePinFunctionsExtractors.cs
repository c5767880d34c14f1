/*
 * Splits a pin name into its alternate function names. The public helper chooses an extractor from
 * the name, and only names containing '/' get one, so other names yield null. The slash extractor
 * returns the distinct, non-blank pieces in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions
{
    public static class AlternatePinFunctionUtils
    {
        public static IReadOnlyList<string>? ExtractAlternatePinFunctions(string? pinName)
        {
            var extractor = GetExtractor(pinName);
            return extractor?.ExtractPinFunctions(pinName);
        }

        private static IPinFunctionsExtractor? GetExtractor(string? pinName)
        {
            if (pinName?.Contains("/") == true)
            {
                return new PinFunctionsDividedBySlashes();
            }
            return null;

        }
    }

    class PinFunctionsDividedBySlashes : IPinFunctionsExtractor
    {
        private static readonly char Separator = '/';

        public IReadOnlyList<string>? ExtractPinFunctions(string? pinName)
        {
            if (pinName == null)
            {
                return null;
            }
            // Example: "PA1//usart_tx/USART_TX" gives ["PA1", "usart_tx"]. Empty and whitespace
            // pieces drop out, and duplicates are compared ignoring case, keeping the first
            // spelling.
            var result = pinName.Split(new[] { Separator }, StringSplitOptions.None)
                .Where(f => !String.IsNullOrWhiteSpace(f))
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
            // A name such as "/" or " / " leaves no pieces and is reported as null rather than as
            // an empty list.
            if (result.Count == 0)
            {
                return null;
            }
            return result;
        }
    }
}
