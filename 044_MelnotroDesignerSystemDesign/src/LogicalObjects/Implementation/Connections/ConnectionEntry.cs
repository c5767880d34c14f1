using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Pin = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Pin;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections
{
    public class ConnectionEntry : BaseEntry
    {
        public ConnectionEntry(int id)
            : base(id) { }

        public override LogicalObjectKind Kind => LogicalObjectKind.ConnectionEntry;

        public bool IsSystem { get; set; }

        public bool IsInterConnection { get; set; }

        public Rt_SystemDesign.TerminationType TerminationType { get; set; }

        /// <summary>
        /// The termination type can only be changed on harness connections. It is false when there
        /// is no owner.
        /// </summary>
        public bool CanChangeTerminationType => Connection?.ConnectionType == RT_SystemDesign.ECO.TSdConnectionType.sdctHarness;

        public CompoundConnection Connection => (CompoundConnection)Owner;

        /// <summary>
        /// Returns the trailing run of digits as an integer, for example "J12" gives 12. It returns
        /// 0 when there are no trailing digits or when they overflow int. It throws on null.
        /// </summary>
        public static int GetPostfixInteger(string str)
        {
            int i = str.Length - 1;
            while (i >= 0 && System.Char.IsDigit(str[i]))
                i--;

            int integer;
            if (int.TryParse(str.Substring(i + 1), out integer))
                return integer;

            return 0;
        }

        /// <summary>
        /// We provide unique designators for pins if they are connected.
        /// We also provide one-of designators if first pin is only used by Modules
        /// within this connection (commonly for harnesses with function system => each direction
        /// has an own end pin, but both use the same start one)
        /// </summary>
        public override string Designator
        {
            get
            {
                // When harness source is enabled, only Single uses the plain designator. When it
                // is disabled, everything except MultiSpecific does.
                if ((GlobalOptions.GetHarnessSourceEnabled() && TerminationType == Rt_SystemDesign.TerminationType.TERMINATION_NONE) ||
                    (!GlobalOptions.GetHarnessSourceEnabled() && TerminationType != Rt_SystemDesign.TerminationType.CrimpFerrule))
                    return base.Designator;
                else
                {
                    // Gives a range. For example, "P3" with 4 pins gives "P3-6". Zero pins is
                    // treated as one pin, so "P3" gives "P3-3".
                    int first = GetPostfixInteger(FirstChildDesignator);
                    return FirstChildDesignator + "-" + ((first + System.Math.Max(1, Pins.Count()) - 1).ToString());
                }
            }
        }

        /// <summary>
        /// Called by module generator to create list of component designators.
        /// Note - the designator for single termination type needs to be calclated using
        /// different method, because it is used as connection end designator
        /// <see cref="FirstChildDesignator"/>
        /// </summary>
        public string CreateFirstChildDesignator(Rt_SystemDesign.TerminationType terminationType, string baseDesignator = null)
        {
            // This throws on a null base designator, because Length is read before any null check.
            if (baseDesignator == null)
                baseDesignator = base.Designator;

            if (terminationType == Rt_SystemDesign.TerminationType.TERMINATION_NONE)
                return baseDesignator;

            // An empty base falls back to "P", so it becomes "P1", or "P_1" for SinglePin when
            // harness source is disabled.
            if (baseDesignator.Length == 0)
                baseDesignator = "P";

            // A base that already ends in a digit is kept as it is, for example "J2" stays "J2".
            if (!GlobalOptions.GetHarnessSourceEnabled() && terminationType == Rt_SystemDesign.TerminationType.WireTermination)
                baseDesignator += "_1";
            else if (!char.IsDigit(baseDesignator.Last()))
                baseDesignator += "1";

            return baseDesignator;
        }

        /// <summary>
        /// Sets and gets the first designator in for multi-pin connection environment.
        /// Note that the designator is only stored in the ConnectionEntry, so if
        /// it is set for specific elements (for which designators may be defined)
        /// the further ones are updated accordingly
        /// </summary>
        public string FirstChildDesignator
        {
            get { return CreateFirstChildDesignator(TerminationType); }
            set
            {
                // For MultiSpecific, each pin's component is renumbered from the base. For
                // example, "X5" gives X5, X6 and X7 in pin order. Pins without a component still
                // take up a number.
                DefinedDesignator = value;
                if (TerminationType == Rt_SystemDesign.TerminationType.CrimpFerrule)
                {
                    int index = GetPostfixInteger(value);
                    // Only trailing digits are trimmed, so "A1B2" becomes "A1B".
                    string baseDesignator = value.TrimEnd(digits);
                    int pinIndex = -1;
                    foreach (Pin pin in Pins)
                    {
                        pinIndex += 1;
                        if (pin.Component != null)
                            pin.Component.Designator = baseDesignator + ((index + pinIndex).ToString());
                    }
                }
            }
        }

        public string LastChildDesignator
        {
            get
            {
                var termType = TerminationType;
                if (termType == Rt_SystemDesign.TerminationType.TERMINATION_NONE)
                    return Designator;
                // For a single pin or no pins, there is no distinct last designator, so the result
                // is null.
                int count = Pins.Count();
                if (count > 1)
                    return CreateSinglePinComponentDesignator(
                        count - 1,
                        TerminationType);
                return null;
            }
        }

        /// <summary>
        /// Called when module generator needs to calculate component for
        /// single specific / general and single pin termination types.
        /// Note that the logic here needs to strictly correspond to
        /// <see cref="Designator"/> getter.
        /// </summary>
        public string CreateSinglePinComponentDesignator(int index, Rt_SystemDesign.TerminationType terminationType, string baseDesignator = null)
        {
            // For example, a first designator of "P4" with index 2 gives "P6". The first digits
            // found are replaced rather than appended to.
            var designator = CreateFirstChildDesignator(terminationType, baseDesignator);
            int first = GetPostfixInteger(designator);
            return designator?.TrimEnd(digits) + ((first + index).ToString());
        }
        public override LogicalConnection GetConnection() => Connection;

        public override IEnumerable<string> EnumerateDesignators()
           => EnumerateDesignators(null);

        public IEnumerable<string> EnumerateDesignators(string baseDesignator)
        {
            // A supplied base replaces both the defined and the calculated designators. For multi
            // types, one designator per pin is added, indexed from 0.
            IEnumerable<string> defaultDesignators = baseDesignator != null
               ? new[] { baseDesignator }
               : base.EnumerateDesignators();
            if (TerminationType != Rt_SystemDesign.TerminationType.TERMINATION_NONE)
            {
                return defaultDesignators.Concat(Enumerable.Range(0, Pins.Count())
                    .Select(index => CreateSinglePinComponentDesignator(index, TerminationType, baseDesignator)));
            }
            return defaultDesignators;
        }
        protected override BaseLogicalObject CreateClone(int id)
            => new ConnectionEntry(id);

        /// <summary>
        /// The characters from '0' to '9', used for TrimEnd.
        /// </summary>
        private static readonly char[] digits = Enumerable.Range(0, 10).Select(n => (char)('0' + n)).ToArray();
    }
}
