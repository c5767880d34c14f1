/*
 * Shared base for duplicate-component findings, warning-level by default with a fixed short
 * description. It offers two ways to render component ID lists: in full, or cut down to a few IDs
 * with a count of the rest.
 */
using LibraryMigrator.Contracts.Violations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryMigrator.Engine.Violations
{
    public abstract class ViolationComponentIsDuplicatedBase : ViolationComponentBase
    {
        private const int ShortComponentIdMaxCount = 5;

        #region constructor

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public override string ShortDescription => "Component is duplicated.";

        public ViolationComponentIsDuplicatedBase(ServerComponent component, ViolationLevel? level) : base(component, level)
        {
        }

        #endregion

        #region protected

        /// <summary>
        /// Lists at most five IDs and counts the remainder. Seven IDs give the first five plus "
        /// and 2 others"; six give " and 1 another". The sequence is enumerated twice.
        /// </summary>
        protected string PrepareShortComponentIdsInfo(IEnumerable<string> componentIds)
        {
            string result = String.Join(", ", componentIds.Take(ShortComponentIdMaxCount));

            int othersCount = Math.Max(componentIds.Count() - ShortComponentIdMaxCount, 0);
            if (othersCount > 0)
            {
                result += $" and {othersCount} {(othersCount == 1 ? "another" : "others")}";
            }

            return result;
        }

        protected string PrepareFullComponentIdsInfo(IEnumerable<string> componentIds)
        {
            return String.Join(", ", componentIds);
        }

        #endregion
    }
}
