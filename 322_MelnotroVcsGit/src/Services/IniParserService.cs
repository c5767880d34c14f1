using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LibGit2Sharp;
using Melnotro.Vcs.Git.Contracts.Models;

namespace Melnotro.Vcs.Git.Services;

/// <summary>
/// Reads the three versions of a conflicted INI-form file (a project file: [Document1]
/// DocumentPath=...) from the repository and tells which entries one side added to the common base.
/// </summary>
public class IniParserService
{
    private readonly Dictionary<DiffTarget, Dictionary<string, Dictionary<string, string>>> versions =
        new Dictionary<DiffTarget, Dictionary<string, Dictionary<string, string>>>();

    /// <summary>
    /// True when at least our or their version could be read as INI sections.
    /// </summary>
    public bool ParseConflictDiff(Repository repository, ConflictData conflict)
    {
        versions.Clear();
        versions[DiffTarget.Base] = Parse(repository, conflict?.Ancestor);
        versions[DiffTarget.Ours] = Parse(repository, conflict?.Ours);
        versions[DiffTarget.Theirs] = Parse(repository, conflict?.Theirs);
        return versions[DiffTarget.Ours].Count > 0 || versions[DiffTarget.Theirs].Count > 0;
    }

    /// <summary>
    /// The values of the key, in the sections named with the prefix, that the target version holds
    /// and the base does not.
    /// </summary>
    public IEnumerable<string> GetAddings(string sectionPrefix, string key, DiffTarget target)
    {
        var baseValues = new HashSet<string>(Values(DiffTarget.Base, sectionPrefix, key), StringComparer.OrdinalIgnoreCase);
        return Values(target, sectionPrefix, key).Where(v => !baseValues.Contains(v)).ToList();
    }

    private IEnumerable<string> Values(DiffTarget target, string sectionPrefix, string key)
    {
        if (!versions.TryGetValue(target, out var sections))
            return Enumerable.Empty<string>();

        return sections.Where(s => s.Key.StartsWith(sectionPrefix, StringComparison.OrdinalIgnoreCase))
                       .Select(s => s.Value.TryGetValue(key, out var value) ? value : null)
                       .Where(v => !string.IsNullOrEmpty(v));
    }

    private static Dictionary<string, Dictionary<string, string>> Parse(Repository repository, ConflictFile file)
    {
        var sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        var blob = string.IsNullOrEmpty(file?.Sha) ? null : repository.Lookup<Blob>(file.Sha);
        if (blob == null)
            return sections;

        Dictionary<string, string> current = null;
        using var reader = new StringReader(blob.GetContentText());
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                sections[line.Substring(1, line.Length - 2)] = current;
                continue;
            }

            var separator = line.IndexOf('=');
            if (current != null && separator > 0)
                current[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
        }

        return sections;
    }
}
