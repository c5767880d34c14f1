/*
 * Checks the design-rule settings used by layer-2 validation. It covers the default level of each
 * error kind and the independence of copies, the connection matrix read from letter strings, and
 * how violations are ranked and cut to a limit. The Violation class fixes the error kind and
 * connection codes, so only level and suppression vary between the ranked items.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Validation;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchLayer2Base
{
    /// <summary>
    /// The design-rule severities the layer-2 validation reads: per error kind and per pair of
    /// connection codes.
    /// </summary>
    public class ValidationOptionsTests
    {
        [Fact]
        public void Error_kinds_start_from_the_built_in_levels_and_copies_are_independent()
        {
            var options = new ErrorReportingOptions();
            Assert.Equal(TErrorLevel.eErrorLevelWarning, options.GetErrorLevelByErrorKind(TErrorKind.eError_UnconnectedWire));
            // Another version's name of a declared kind is that kind.
            Assert.Equal(TErrorLevel.eErrorLevelWarning, options.GetErrorLevelByErrorKind(TErrorKind.eError_SinglePinNet));
            Assert.Equal(TErrorLevel.eErrorLevelNoReport, options.GetErrorLevelByErrorKind(TErrorKind.DanglingPins));
            // A kind with no entry is not reported.
            Assert.Equal(TErrorLevel.eErrorLevelNoReport, options.GetErrorLevelByErrorKind(TErrorKind.eError_MissingModelEditor));

            // The copy constructor must copy the levels, so raising one kind to fatal on the copy
            // leaves the source at warning.
            var copy = new ErrorReportingOptions(options);
            copy.SetErrorLevel(TErrorKind.eError_UnconnectedWire, TErrorLevel.eErrorLevelFatal);
            Assert.Equal(TErrorLevel.eErrorLevelFatal, copy.GetErrorLevelByErrorKind(TErrorKind.eError_UnconnectedWire));
            Assert.Equal(TErrorLevel.eErrorLevelWarning, options.GetErrorLevelByErrorKind(TErrorKind.eError_UnconnectedWire));
        }

        [Fact]
        public void Connection_matrix_lines_fill_columns_and_unknown_letters_keep_the_cell()
        {
            // Before parsing, one cell is set to fatal to show that an unknown letter leaves a
            // cell as it was.
            var matrix = new ERCConnectionMatrix();
            matrix.SetErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinOutput, TErrorLevel.eErrorLevelFatal);
            // Each string is one column of the matrix: the string picks the second code, and the
            // character position picks the first. Traced: ErrorLevel(PinIO, PinInput) reads W at
            // position 1 of the first string. ErrorLevel(PinInput, PinIO) reads E at position 0 of
            // the second. (PinInput, PinOutput) meets a letter the parser does not know and stays
            // fatal.
            matrix.ParseFromStrings(new List<string> { "NW", "E", "?x?" });

            Assert.Equal(TErrorLevel.eErrorLevelWarning, matrix.ErrorLevel(TConnectionCode.eCC_PinIO, TConnectionCode.eCC_PinInput));
            Assert.Equal(TErrorLevel.eErrorLevelError, matrix.ErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinIO));
            // Short lines and missing lines are not reported.
            Assert.Equal(TErrorLevel.eErrorLevelNoReport, matrix.ErrorLevel(TConnectionCode.eCC_PinIO, TConnectionCode.eCC_PinIO));
            Assert.Equal(TErrorLevel.eErrorLevelNoReport, matrix.ErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinPassive));
            Assert.Equal(TErrorLevel.eErrorLevelFatal, matrix.ErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinOutput));
        }

        /// <summary>
        /// A violation with a fixed kind and fixed codes; each instance sets its own level and
        /// suppression, and Description returns the level's name.
        /// </summary>
        private sealed class Violation : IViolationBase
        {
            public TErrorLevel ErrorLevel { get; set; }
            public TErrorKind ErrorKind => TErrorKind.eError_UnconnectedWire;
            public TConnectionCode Code1 => TConnectionCode.eCC_PinInput;
            public TConnectionCode Code2 => TConnectionCode.eCC_PinInput;
            public bool IsSuppressed { get; set; }
            public IEnumerable<ICoreObject> AffectedObjects => Enumerable.Empty<ICoreObject>();
            public string Description() => ErrorLevel.ToString();
            public string DocumentPath() => string.Empty;
        }

        [Fact]
        public void Violations_are_ranked_by_level_first_and_a_suppressed_error_outranks_a_warning()
        {
            var warning = new Violation { ErrorLevel = TErrorLevel.eErrorLevelWarning };
            var suppressedError = new Violation { ErrorLevel = TErrorLevel.eErrorLevelError, IsSuppressed = true };
            var error = new Violation { ErrorLevel = TErrorLevel.eErrorLevelError };

            // Keeps at most two violations, ordered by level first. Both errors outrank the
            // warning, and the unsuppressed error comes before the suppressed one, so the warning
            // is the one dropped.
            var ranked = ViolationsCheckerBase.LimitAndOrderByRelevance(new IViolationBase[] { warning, suppressedError, error }, 2).ToList();

            Assert.Equal(new IViolationBase[] { error, suppressedError }, ranked);
        }
    }
}
