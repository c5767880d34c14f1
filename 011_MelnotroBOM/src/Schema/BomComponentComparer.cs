/*
 * Orders BOM components by an ordered list of parameter names, each with its own sort direction,
 * and can optionally record every differing parameter pair. The first parameter that differs
 * decides the result; later ones are still examined only when a difference list is being filled,
 * since otherwise the scan stops there. If the main list finds no difference, an optional second
 * list is checked as a tie-break. Static accessors hand out a shared default comparer (Designator,
 * Comment, Footprint), a shared designator-only comparer, and new comparers for custom lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.BOM.Schema
{
    internal sealed class BomComponentComparer : IComparer<IBomComponent>
    {
        private readonly IEnumerable<Tuple<string, ListSortDirection>> compareParameters;
        private readonly IEnumerable<Tuple<string, ListSortDirection>> allParameters; // compare all parameters (if not null) if components are considered equal according to comparedParameters.
        /// <summary>
        /// When set, the scan continues past the first difference and appends every differing pair,
        /// including pairs where one side is null.
        /// </summary>
        private readonly ICollection<Tuple<IBomParameter, IBomParameter>> differenceList;
        /// <summary>
        /// When true, a parameter present on only one side is skipped if that side's value is an
        /// empty string or its default value.
        /// </summary>
        private readonly bool ignoreNullAndEmptyStr = false;
        /// <summary>
        /// Optional per-pair override; when it is absent or returns null, the parameters' own
        /// CompareTo is used.
        /// </summary>
        private readonly Func<IBomParameter, IBomParameter, IComparer<IBomParameter>> parameterComparerProvider;

        #region Constructors
        public BomComponentComparer(IEnumerable<Tuple<string, ListSortDirection>> compareParameters, IEnumerable<Tuple<string, ListSortDirection>> allParameters = null, bool ignoreNullAndEmptyStr = false)
        {
            this.compareParameters = compareParameters;
            this.allParameters = allParameters;
            this.ignoreNullAndEmptyStr = ignoreNullAndEmptyStr;
        }

        /// <summary>
        /// This constructor leaves allParameters null, so no tie-break pass runs; it is the only
        /// one that takes a difference list or a comparer provider.
        /// </summary>
        public BomComponentComparer(IEnumerable<Tuple<string, ListSortDirection>> compareParameters, bool ignoreNullAndEmptyStr, ICollection<Tuple<IBomParameter, IBomParameter>> differenceList, Func<IBomParameter, IBomParameter, IComparer<IBomParameter>> parameterComparerProvider)
        {
            this.compareParameters = compareParameters;
            this.differenceList = differenceList;
            this.ignoreNullAndEmptyStr = ignoreNullAndEmptyStr;
            this.parameterComparerProvider = parameterComparerProvider;
        }

        public BomComponentComparer(params Tuple<string, ListSortDirection>[] compareParameters) : this(compareParameters.AsEnumerable())
        {
        }
        #endregion

        #region Default comparer
        private static readonly TupleList<string, ListSortDirection> DefaultParameters = new TupleList<string, ListSortDirection>
        {
            { "Designator", ListSortDirection.Ascending },
            { "Comment"   , ListSortDirection.Ascending },
            { "Footprint" , ListSortDirection.Ascending }
        };

        /// <summary>
        /// Built once on first use and shared by every caller of Default(); the overload taking
        /// extra parameters builds a fresh comparer on each call.
        /// </summary>
        private static readonly Lazy<IComparer<IBomComponent>> DefaultComparer = new Lazy<IComparer<IBomComponent>>(() => new BomComponentComparer(DefaultParameters));

        public static IComparer<IBomComponent> Default() => DefaultComparer.Value;

        public static IComparer<IBomComponent> Default(IEnumerable<Tuple<string, ListSortDirection>> allParameters) => new BomComponentComparer(DefaultParameters, allParameters);
        #endregion

        #region Designator comparer
        private static readonly Lazy<IComparer<IBomComponent>> DesignatorComparer = new Lazy<IComparer<IBomComponent>>
        (
            () => new BomComponentComparer(Tuple.Create<string, ListSortDirection>("Designator", ListSortDirection.Ascending))
        );

        public static IComparer<IBomComponent> Designator => DesignatorComparer.Value;
        #endregion

        #region Parameters comparer
        public static IComparer<IBomComponent> Parameters(IEnumerable<Tuple<string, ListSortDirection>> compareParameters, bool ignoreNullOrNothing = false) => new BomComponentComparer(compareParameters, null, ignoreNullOrNothing);

        public static IComparer<IBomComponent> Parameters(IEnumerable<Tuple<string, ListSortDirection>> compareParameters, IEnumerable<Tuple<string, ListSortDirection>> allParameters) => new BomComponentComparer(compareParameters, allParameters);
        #endregion

        int IComparer<IBomComponent>.Compare(IBomComponent x, IBomComponent y)
        {
            // The same instance, two nulls included, is equal; a null component sorts before any
            // non-null one whatever the directions.
            if (ReferenceEquals(x, y)) return 0;
            if (x is null) return -1;
            if (y is null) return 1;
            int comp = CompareByParameters(x, y, compareParameters, differenceList);
            // The tie-break runs only when the main pass found no difference, and it gets no
            // difference list, so it stops at its first differing parameter.
            if (comp == 0 && !allParameters.NullOrNothing())
            {
                comp = CompareByParameters(x, y, allParameters, null);
            }
            return comp;
        }

        private int CompareByParameters(IBomComponent x, IBomComponent y, IEnumerable<Tuple<string, ListSortDirection>> compareParameters, ICollection<Tuple<IBomParameter, IBomParameter>> differenceList)
        {
            int comp = 0;
            foreach (var compareParameter in compareParameters)
            {
                string param = compareParameter.Item1;
                ListSortDirection direction = compareParameter.Item2;
                x.Parameters.TryGet(param, out var p1);
                y.Parameters.TryGet(param, out var p2);
                // The same reference cannot separate the two components, so that parameter is
                // passed over.
                if (!ReferenceEquals(p1, p2))
                {
                    // Only the one-sided case is relaxed; two present parameters with different
                    // values still count as a difference.
                    if (ignoreNullAndEmptyStr && ((p1 is null && (p2.StrValue == string.Empty || p2.IsDefaultValue)) || (p2 is null && (p1.StrValue == string.Empty || p1.IsDefaultValue)))) continue;
                    if (p1 is null)
                    {
                        // Only the first difference sets comp, so with a difference list later
                        // pairs are recorded but do not change the ordering.
                        if (comp == 0)
                        {
                            // A missing parameter sorts first when ascending: x lacking Comment
                            // while y has it gives -1, or 1 for a descending entry.
                            comp = direction == ListSortDirection.Ascending ? -1 : 1;
                        }
                        if (differenceList != null)
                        {
                            differenceList.Add(Tuple.Create(p1, p2));
                        }
                        else
                        {
                            // Without a difference list nothing further is needed, so the scan
                            // ends at the first difference.
                            break;
                        }
                    }
                    else if (p2 is null)
                    {
                        if (comp == 0)
                        {
                            comp = direction == ListSortDirection.Ascending ? 1 : -1;
                        }
                        if (differenceList != null)
                        {
                            differenceList.Add(Tuple.Create(p1, p2));
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        var localComparer = parameterComparerProvider?.Invoke(p1, p2);

                        var pcomp         = localComparer == null ? p1.CompareTo(p2) : localComparer.Compare(p1, p2);

                        if (pcomp != 0)
                        {
                            if (comp == 0)
                            {
                                // Descending flips the sign: if p1.CompareTo(p2) gives 1, a
                                // descending entry yields -1.
                                comp = direction == ListSortDirection.Ascending ? pcomp : -pcomp;
                            }
                            if (differenceList != null)
                            {
                                differenceList.Add(Tuple.Create(p1, p2));
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Zero means each listed parameter matched or was skipped.
            return comp;
        }
    }
}
