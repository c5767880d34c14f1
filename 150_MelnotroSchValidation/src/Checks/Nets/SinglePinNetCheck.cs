/*
 * Reports a signal that reaches exactly one unique pin yet has something else on it: a connection
 * link with a non-empty connection, or any non-pin object. The predicate delegate and the
 * unique-pins query context are created once and reused for every signal.
 */
using System;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class SinglePinNetCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Holding the method group as a delegate avoids creating a new one on each FindValue call.
        /// </summary>
        private readonly Func<ConnectionLink, bool> containsNonEmptyConnectionsFunc;
        private readonly SignalUniquePinsQueryContext signalUniquePinsQueryContext = new SignalUniquePinsQueryContext();

        public SinglePinNetCheck()
            : base(TErrorKind.eParamDeclBadClass)
        {
            containsNonEmptyConnectionsFunc = ContainsNonEmptyConnections;
        }

        public override void VisitSignal(SignalInfo signal)
        {
            var uniquePins = signal.GetUniquePins(signalUniquePinsQueryContext);

            // Signals with zero pins, or two or more unique pins, are not examined further.
            if (uniquePins.Count == 1)
            {
                var connectionLink = signal.Objects.FindValue(containsNonEmptyConnectionsFunc);

                // A lone pin with no non-empty link and no other objects is not reported. The
                // violation carries the found link, which may be null.
                if (connectionLink != null || ConnectionSignalUtils.GetCountOfNonPinObjects(signal) != 0)
                    AddViolation(new SinglePinNet(TErrorKind.eParamDeclBadClass, signal.FullNameInfo.FullName, uniquePins.First(),
                        connectionLink), SuppressionProvider.GetNoErcsCollectiveInfo(signal));
            }
        }

        /// <summary>
        /// A link counts only if its own schematic's object provider shows it holds at least one
        /// non-empty connection.
        /// </summary>
        private bool ContainsNonEmptyConnections(ConnectionLink connectionLink) =>
            !connectionLink.ContainsOnlyEmptyConnections(connectionLink.GetSchematic(Schematics).CoreObjectProvider);
    }
}
