/*
 * Checks the name of each connection item it is given for bus range syntax. It parses the name
 * with BusSignals.TryParse and maps the parse result to a violation kind. Each violation carries
 * the NoErc suppression found for that item and is passed on through the base class, which takes a
 * reporting callback in its constructor.
 */
using System;
using JetBrains.Annotations;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Compilation.Extensions;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.Device;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ErrorInfo;
using Melnotro.Sch.Core.VariantManagement;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.Checks;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Buses;

namespace Melnotro.Sch.Validation.Checks.Buses
{
    public class BusRangeSyntaxCheck : MultipleNetViolationCheckBase
    {
        public BusRangeSyntaxCheck([NotNull] Action<Violations.SchViolation, NoErcsCollectiveInfo> violationReporter)
            : base(violationReporter)
        {
        }

        private bool IsOfAllowedNetItemType()
            => true;

        public override void CheckNetItem<T>(T connectionItem, SuppressionProvider suppressionProvider)
        {
            // Only the parse result is used; the parsed signals are discarded.
            var busSignalParseResult = BusSignals.TryParse(connectionItem.GetName(), out _);
            switch (busSignalParseResult)
            {
                // Both success results return at once, so nothing below runs for a valid name.
                case BusSignalParseResult.eSuccess:
                case BusSignalParseResult.eSuccessRightBracketIsNotLastChar:
                    // ok
                    return;
                // The bracket, non-digit and comma results all report a range syntax error.
                case BusSignalParseResult.eFailureRightBracketMissing:
                case BusSignalParseResult.ProbablyMissingClosingBracketInFirstIndex:
                case BusSignalParseResult.ContainsNonDigitCharactersInFirstIndex:
                case BusSignalParseResult.ProbablyMissingClosingBracketInSecondIndex:
                case BusSignalParseResult.ContainsNonDigitCharactersInSecondIndex:
                case BusSignalParseResult.MoreThanOneCommaCharacter:
                    AddViolation(new RangeSyntaxError<T>(TErrorKind.BusToWireConnectionRangeSyntaxError, connectionItem), suppressionProvider.GetNoErcsCollectiveInfo(connectionItem));
                    break;
                // An empty left or right range string is reported as an invalid range value
                // instead. Any parse result not listed in this switch adds no violation.
                case BusSignalParseResult.eFailureEmptyLeftRangeString:
                case BusSignalParseResult.eFailureEmptyRightRangeString:
                    AddViolation(new IllegalBusRangeValue<T>(TErrorKind.BusToWireConnectionInvalidRangeValueOfSignalName, connectionItem), suppressionProvider.GetNoErcsCollectiveInfo(connectionItem));
                    break;
            }

            if (!IsOfAllowedNetItemType())
            {
                AddViolation(
                    new IllegalBusDefinition<T>(TErrorKind.BusToWireConnectionNetLabelDoesNotDescribeBus, connectionItem),
                    suppressionProvider.GetNoErcsCollectiveInfo(connectionItem));
            }
        }
    }
}
