using System;
using System.Collections.Generic;
using System.Text;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Validation;
using RT_ClientServerInterface;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Layer2Base.Validation
{
    /// <summary>
    /// Base class for all validator violations. <br/>
    /// </summary>
    public abstract class ViolationBase : IViolationBase, IComparable<IViolationBase>
    {
        /// <summary>
        /// Assigned by the checker when violations are collected, from either the options or the
        /// connection matrix. Its value before then is not used by the checker.
        /// </summary>
        public TErrorLevel ErrorLevel { get; set; }
        public abstract string Description();

        /// <summary>
        /// Used for ordering for UI. To remove nondeterministic behavior from it.
        /// </summary>
        protected virtual string OrderByValue => string.Empty;
        public TErrorKind ErrorKind { get; }

        /// <summary>
        /// Both codes default to CC_NoReport. They matter only for kinds whose level comes from the
        /// connection matrix.
        /// </summary>
        protected ViolationBase(TErrorKind errorKind, TConnectionCode code1 = TConnectionCode.CC_NoReport, TConnectionCode code2 = TConnectionCode.CC_NoReport)
        {
            this.ErrorKind = errorKind;
            this.Code1 = code1;
            this.Code2 = code2;
        }
        /// <summary>
        /// Object responsible for the Violation (In the Document standalone)
        /// Violation in the top document is not affected by instantiation
        /// </summary>
        public TConnectionCode Code1 { get; }
        /// <summary>
        /// Second object responsible for the Violation (In the Document standalone)
        /// Violation in the top document is not affected by instantiation
        /// </summary>
        public TConnectionCode Code2 { get; }
        public abstract string DocumentPath();
        public bool IsSuppressed { get; set; }
        public abstract IEnumerable<ICoreObject> AffectedObjects { get; }

        protected static string AndSeparator => Resources.AndSeparator;

        protected static string CommaSeparator => Resources.CommaSeparator;

        /// <summary>
        /// Puts the pair in ordinal order of their descriptions, so the message text does not
        /// depend on the order in which the objects were found. Equal descriptions return (object2,
        /// object1).
        /// </summary>
        protected (T, T) GetObjectsInCorrectOrder<T>(string object1Desc, string object2Desc, T object1, T object2)
        {
            if (string.Compare(object1Desc, object2Desc, System.StringComparison.Ordinal) < 0)
                return (object1, object2);
            return (object2, object1);
        }

        /// <summary>
        /// Gives "x,y" in the chosen unit system. Coordinates are truncated to long before
        /// conversion.
        /// </summary>
        protected string GetLocationInCorrectForm(Point location, TUnitSystem displaySystem) => $"{UnitConverter.CoordUnitToString((long)location.X, displaySystem)},{UnitConverter.CoordUnitToString((long)location.Y, displaySystem)}";


        /// <summary>
        /// Return string with values separated by ',' and last two values joined by message AndSeparator 
        /// </summary>
        protected string GetMultipleValuesString(IEnumerable<string> values)
        {
            return GetMultipleValuesString(values, AndSeparator);
        }

        /// <summary>
        /// Return string with values separated by ',' and last two values joined by param lastSeparator 
        /// </summary>
        protected string GetMultipleValuesString(IEnumerable<string> values, string lastSeparator)
        {
            // Writes each value one step late, so that when the enumeration ends the last value
            // can be joined with the separator.
            var sb = new StringBuilder();
            using var e = values.GetEnumerator();

            int i = 0;
            var moved = false;
            string cur = string.Empty;
            do
            {
                i++;
                // The sequence is enumerated only once, so a lazy source is evaluated a single
                // time.
                moved = e.MoveNext();
                if (moved)
                {
                    // Example with a, b, c: step 2 writes "a", step 3 writes ", b", and the end
                    // writes lastSeparator then " c". No space is added before lastSeparator, so
                    // it must carry its own leading space.
                    if (i == 2)
                        sb.Append(cur);
                    else if (i > 2)
                        sb.Append($", {cur}");
                    cur = e.Current;
                }
                else
                {
                    // A single value comes back unchanged, and an empty sequence gives an empty
                    // string.
                    if (sb.Length != 0)
                        sb.Append($"{lastSeparator} {cur}");
                    else
                        sb.Append(cur);
                }

            } while (moved);

            return sb.ToString();
        }

        /// <summary>
        /// Violations of other types compare as equal. OrderByValue is compared ignoring case, so
        /// values differing only in case tie.
        /// </summary>
        public int CompareTo(IViolationBase? other)
        {
            if (other is ViolationBase o)
            {
                return string.Compare(OrderByValue, o.OrderByValue, System.StringComparison.OrdinalIgnoreCase);
            }

            return 0;
        }
    }
}
