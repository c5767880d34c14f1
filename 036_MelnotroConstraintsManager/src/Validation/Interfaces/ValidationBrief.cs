/*
 * Holds a list of validation conclusions with counts per severity, two cached description texts,
 * and a lazily built index from each validated object to its conclusions. Every add or remove ends
 * in ResetCounts, which recounts the severities and drops both cached texts. The object index,
 * once built, is updated in place instead of rebuilt. A mirrored conclusion is indexed under both
 * its Object and its Object2, so a lookup for either object finds it, and removal takes it out of
 * both lists.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    public class ValidationBrief
    {
        private List<IValidationConclusion> conclusions;
        private string description;
        private string descriptionByValidationKind;
        /// <summary>
        /// Stays null until the first GetObjectConclusions call; keys use the objects' own Equals
        /// and GetHashCode.
        /// </summary>
        private Dictionary<object, List<IValidationConclusion>> objectsConclusions;

        public ValidationBrief(IEnumerable<IValidationConclusion> conclusions)
        {
            // The input is copied, so a lazy sequence is enumerated exactly once, here.
            this.conclusions = new List<IValidationConclusion>(conclusions);
            ResetCounts();
        }

        public IEnumerable<IValidationConclusion> Conclusions
        {
            // Callers get the live list, so later adds and removes show through, and changing the
            // brief while enumerating this makes the list enumerator throw.
            get { return conclusions; }
        }

        public int HintCount { get; private set; }
        public bool HasHints { get { return HintCount > 0; } }

        public int WarningCount { get; private set; }
        public bool HasWarnings { get { return WarningCount > 0; } }

        public int ErrorCount { get; private set; }
        public bool HasErrors { get { return ErrorCount > 0; } }

        /// <summary>
        /// Recounts from scratch over the whole list; for example, two errors and one hint give
        /// ErrorCount 2, WarningCount 0 and HintCount 1. Kinds other than these three are not
        /// counted.
        /// </summary>
        private void ResetCounts()
        {
            HintCount = 0;
            WarningCount = 0;
            ErrorCount = 0;
            description = null;
            descriptionByValidationKind = null;

            foreach (var item in conclusions)
            {
                switch (item.Kind)
                {
                    case ConclusionKind.Hint: HintCount++; break;
                    case ConclusionKind.Warning: WarningCount++; break;
                    case ConclusionKind.Error: ErrorCount++; break;
                }
            }
        }

        /// <summary>
        /// Joins each conclusion's Description with "\n" in list order; an empty list gives an
        /// empty string.
        /// </summary>
        public string Description
        {
            get
            {
                // Cached on first read and reset whenever conclusions are added or removed, so
                // this text always matches the list.
                return description ?? (description = string.Join("\n", conclusions.Select(c => c.Description)));
            }
        }

        /// <summary>
        /// Cached like Description; reset whenever the list changes.
        /// </summary>
        public string DescriptionByValidationKind
        {
            get { return descriptionByValidationKind ?? (descriptionByValidationKind = BuildDescriptionByValidationKind()); }
        }

        /// <summary>
        /// Syntax conclusions are written bare, while every other kind gets its display name as a
        /// heading and its messages indented by a tab; a group with messages "a" and "b" becomes
        /// the heading, then "\ta" and "\tb", each on its own line.
        /// </summary>
        private void BuildDescriptionByValidationKind(ValidationKind validationKind, IEnumerable<IValidationConclusion> conclusions, StringBuilder result)
        {
            string mesageShiftChar = string.Empty;
            if (validationKind != ValidationKind.Syntax)
            {
                result.AppendLine($"{EnumHelper.GetDisplayValue(validationKind)}:");
                mesageShiftChar = "\t";
            }
            foreach (var item in conclusions)
            {
                result.AppendLine(mesageShiftChar + item.Description);
            }
        }

        private string BuildDescriptionByValidationKind()
        {
            if (!conclusions.Any())
            {
                return string.Empty;
            }
            StringBuilder result = new StringBuilder();
            // GroupBy keeps groups in the order each kind first appears, and it gathers all
            // conclusions of a kind under one heading even when they are scattered through the
            // list.
            var groups = conclusions.GroupBy(c => c.ValidationKind);
            foreach (var group in groups)
            {
                BuildDescriptionByValidationKind(group.Key, group, result);
            }
           // TrimEnd drops the line break that the last AppendLine leaves behind.
           return result.ToString().TrimEnd();
        }

        /// <summary>
        /// The per-object list is created the first time a conclusion arrives for that object.
        /// </summary>
        private void AddConclusion(object obj, IValidationConclusion conclusion, Dictionary<object, List<IValidationConclusion>> objectsConclusions)
        {
            List<IValidationConclusion> objectConclusions;
            if (!objectsConclusions.TryGetValue(obj, out objectConclusions))
            {
                objectConclusions = new List<IValidationConclusion>();
                objectsConclusions.Add(obj, objectConclusions);
            }

            objectConclusions.Add(conclusion);
        }

        private Dictionary<object, List<IValidationConclusion>> GroupConclusionsByObjects(IEnumerable<IValidationConclusion> conclusions)
        {
            Dictionary<object, List<IValidationConclusion>> objectsConclusions = new Dictionary<object, List<IValidationConclusion>>();

            foreach (var item in conclusions)
            {
                AddConclusion(item.Object, item, objectsConclusions);

                IMirroredConclusion mirroredConclusion = item as IMirroredConclusion;
                if (mirroredConclusion != null)
                {
                    // If Object2 equals Object, the conclusion lands twice in the same list.
                    AddConclusion(mirroredConclusion.Object2, mirroredConclusion, objectsConclusions);
                }
            }

            return objectsConclusions;
        }

        public IEnumerable<IValidationConclusion> GetObjectConclusions(object validatedObject)
        {
            // An empty brief or a null object returns at once without building the index, which
            // also keeps null out of the dictionary lookup.
            if (!conclusions.Any() || validatedObject == null)
            {
                return Enumerable.Empty<IValidationConclusion>();
            }
            if (objectsConclusions == null)
            {
                // Built once from the whole list; after that, add and remove keep it current.
                objectsConclusions = GroupConclusionsByObjects(conclusions);
            }

            List<IValidationConclusion> validationConclusions;
            if (!objectsConclusions.TryGetValue(validatedObject, out validationConclusions))
            {
                return Enumerable.Empty<IValidationConclusion>();
            }

            // The indexed list itself is returned, so later changes to the brief show through it.
            return validationConclusions;
        }

        /// <summary>
        /// Object and, for a mirrored conclusion, Object2 are indexed here, as in the full grouping.
        /// </summary>
        public void AddValidationConclusions(IEnumerable<IValidationConclusion> conclusions)
        {
            this.conclusions.AddRange(conclusions);

            // If the index has not been built yet there is nothing to update, since it will be
            // built from the full list on first lookup.
            if (objectsConclusions != null)
            {
                foreach (var con in conclusions)
                {
                    AddConclusion(con.Object, con, objectsConclusions);

                    IMirroredConclusion mirroredConclusion = con as IMirroredConclusion;
                    if (mirroredConclusion != null)
                    {
                        AddConclusion(mirroredConclusion.Object2, mirroredConclusion, objectsConclusions);
                    }
                }
            }

            ResetCounts();
        }

        public void RemoveValidationConclusionsByRule(ValidationKind validationKind, object rule)
        {
            // Mirrored conclusions are collected, with ToList, before RemoveAll runs, because
            // afterwards they could no longer be found to take them out of their Object2 lists.
            var removedMirrored = conclusions.Where(c => c.ValidationKind == validationKind && c.Object == rule).OfType<IMirroredConclusion>().ToList();
            // Object is compared with ==, so a conclusion matches only when its Object is the same
            // instance as rule.
            conclusions.RemoveAll(c => c.ValidationKind == validationKind && c.Object == rule);
            List<IValidationConclusion> ruleConclusions;
            // An emptied list stays in the index under its key.
            if (objectsConclusions != null && objectsConclusions.TryGetValue(rule, out ruleConclusions))
            {
                // The list keyed by the rule itself is pruned here; a mirrored conclusion stored
                // under its Object2 is removed from that list below.
                ruleConclusions.RemoveAll(c => c.ValidationKind == validationKind && c.Object == rule);
            }
            if (objectsConclusions != null)
            {
                foreach (var mirrored in removedMirrored)
                {
                    List<IValidationConclusion> object2Conclusions;
                    if (objectsConclusions.TryGetValue(mirrored.Object2, out object2Conclusions))
                    {
                        // Remove takes out only the first occurrence, matched by Equals.
                        object2Conclusions.Remove(mirrored);
                    }
                }
            }
           
            ResetCounts();
        }

        /// <summary>
        /// Works like RemoveValidationConclusionsByRule, except that conclusions of every
        /// validation kind whose Object is rule are removed.
        /// </summary>
        public void RemoveValidationConclusions(object rule)
        {
            var removedMirrored = conclusions.Where(c => c.Object == rule).OfType<IMirroredConclusion>().ToList();
            conclusions.RemoveAll(c => c.Object == rule);
            List<IValidationConclusion> ruleConclusions;
            if (objectsConclusions != null && objectsConclusions.TryGetValue(rule, out ruleConclusions))
            {
                ruleConclusions.RemoveAll(c => c.Object == rule);
            }
            if (objectsConclusions != null)
            {
                foreach (var mirrored in removedMirrored)
                {
                    List<IValidationConclusion> object2Conclusions;
                    if (objectsConclusions.TryGetValue(mirrored.Object2, out object2Conclusions))
                    {
                        object2Conclusions.Remove(mirrored);
                    }
                }
            }

            ResetCounts();
        }
    }
}
