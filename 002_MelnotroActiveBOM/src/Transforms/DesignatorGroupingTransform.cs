/*
 * Rewrites the Designator parameter of group components into one compact text. Each child's
 * non-blank designator value is collected without duplicates, ignoring case, and the values are
 * sorted naturally. Each value is split into a text prefix and a trailing number. Runs of
 * consecutive numbers under the same prefix become one group, and each group is printed as a list
 * or a range, depending on the grouping type. Components that are not groups, and every component
 * when the type is None, are left as they are.
 */
namespace Melnotro.ActiveBOM.Transforms;

using Melnotro.BOM;
using Melnotro.BOM.Schema;
using Melnotro.BOM.Transforms;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Merges designators of alternative components.
/// </summary>
internal sealed class DesignatorGroupingTransform: IBomSchemaTransform, IBomComponentTransform {
  private readonly DesignatorGroupingType groupingType;

  private DesignatorGroupingTransform(DesignatorGroupingType groupingType) {
    this.groupingType = groupingType;
  }

  public static DesignatorGroupingTransform GroupingType(DesignatorGroupingType groupingType) => new(groupingType);

  public IBomSchema TransformSchema(IBomSchema schema) {
    if (groupingType != DesignatorGroupingType.None) {
			// TransformComponent changes each component in place, so its return value is not
			// needed here.
			schema.Components.ForEach(c => TransformComponent(c));
		}

		return schema;
  }

  public IBomComponent TransformComponent(IBomComponent component) {
    if (groupingType == DesignatorGroupingType.None) {
      return component;
    }

    if (!component.IsGroup()) {
      return component;
    }

		IBomGroup components = component.AsGroup();
    // Each child contributes its whole Designator string as one entry. The set removes repeats
    // that differ only in case.
    var designators = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    IBomParameter? designatorsParameter = null;
		foreach (var c in components.Components) {
      if (c.Parameters.TryGet("Designator", out var d)) {
        var designatorList = d.StrValue;
        if (!string.IsNullOrWhiteSpace(designatorList)) {
          designators.Add(designatorList);
          // The first non-blank parameter supplies the Source and Comparer reused for the merged
          // value.
          designatorsParameter ??= d;
        }
      }
    }

		var designatorGroupText = string.Join(", ", GetDesignatorGroups(designators).Select(GetDesignatorRange));

		// If no child had a non-blank designator, the groups are empty and the parameter is still
		// set, to an empty string with the default source.
		component.Parameters.Set("Designator", designatorGroupText, designatorsParameter?.Source ?? default, designatorsParameter?.Comparer ?? BomParameterStrValueComparer.Natural);

    return component;
  }

  private string GetDesignatorRange(DesignatorGroup group) {
    // A group with no suffixes holds one designator that could not be split, stored whole as
    // Prefix.
    if (group.Suffixes.Count == 0) {
      return group.Prefix;
    }

    // Runs of one or two are listed, for example "R1, R2", instead of being shown as a range.
    if (group.Suffixes.Count <= 2) {
      return string.Join(", ", group.Suffixes.Select(
        suffix => $"{group.Prefix}{suffix}"));
    }

    // For R1, R2, R3: Range gives "R1-R3", PrefixRange gives "R1...R3", and SuffixRange gives
    // "R1-3".
    string between = groupingType == DesignatorGroupingType.PrefixRange ? "..." : "-";
    switch (groupingType) {
      case DesignatorGroupingType.Range:
      case DesignatorGroupingType.PrefixRange:
        return $"{group.Prefix}{group.Suffixes[0]}{between}{group.Prefix}{group.Suffixes[group.Suffixes.Count - 1]}";
      case DesignatorGroupingType.SuffixRange:
        return $"{group.Prefix}{group.Suffixes[0]}-{group.Suffixes[group.Suffixes.Count - 1]}";
      default:
        throw new BomException($"Unknown designator grouping type: {groupingType}.");
    }
  }

  private class DesignatorGroup {
    public List<int> Suffixes { get; } = new();

		public DesignatorGroup(KeyValuePair<string, int?> pair) {
      Prefix = pair.Key;
      if (pair.Value.HasValue) {
        Suffixes.Add(pair.Value.Value);
      }
    }

    public string Prefix { get; }
  }

  private IEnumerable<DesignatorGroup> GetDesignatorGroups(IEnumerable<string> designators) {
    var sortedDesignators = designators.ToList();
    // The natural sort puts R2 before R10, so consecutive numbers come out next to each other and
    // the loop below can find runs.
    sortedDesignators.Sort(NaturalStringComparer.Default);

    DesignatorGroup? group = null;

    foreach (var splittedDesignator in sortedDesignators.Select(SplitDesignator)) {
      // A designator with no usable number closes the current run and is emitted alone.
      if (!splittedDesignator.Value.HasValue) {
        if (group != null) {
          yield return group;
        }

        group = null;

        yield return new DesignatorGroup(splittedDesignator);
      } else {
        if (group == null) {
          group = new DesignatorGroup(splittedDesignator);
        } else {
          // The run breaks when the prefix changes or the number does not follow the last one. For
          // example, R1, R2, R3, R5 give groups R[1..3] and R[5].
          if (group.Prefix != splittedDesignator.Key || (group.Suffixes[group.Suffixes.Count - 1] + 1) != splittedDesignator.Value.Value) {
            yield return group;
            group = new DesignatorGroup(splittedDesignator);
          } else {
            group.Suffixes.Add(splittedDesignator.Value.Value);
          }
        }
      }
    }

    if (group != null) {
      yield return group;
    }
  }

  private KeyValuePair<string, int?> SplitDesignator(string designator) {
    var numberIndex = designator.IndexOfAny(Digits);

    var number = 0;
    // With no digit (index -1), a leading digit (index 0), or a tail that is not a whole int such
    // as "1A" in "R1A", the designator stays whole with no number.
    if (numberIndex <= 0 || !int.TryParse(designator.Substring(numberIndex), out number)) {
      return new KeyValuePair<string, int?>(designator, null);
    }
    else {
      return new KeyValuePair<string, int?>(designator.Substring(0, numberIndex), number);
    }
  }

  private static readonly char[] Digits = "0123456789".ToCharArray();
}
