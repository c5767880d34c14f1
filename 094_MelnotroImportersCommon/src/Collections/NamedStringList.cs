namespace Melnotro.Importers.Common.Collections;

/// <summary>
/// Collection of strings that can have a kind if label - e.g. these strings can be like:
/// "Parameter1=Value1 | Value2", "Parameter2=Value3" and e.t.c
/// This collection allows to work with such list in more human friendly way.
/// </summary>
public class NamedStringList : IReadOnlyCollection<(string Name, string Value)>
{
    private List<(string Name, string Value)> list = new List<(string Name, string Value)>();
    private Dictionary<string, string> dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// Adds a string to the list.
    /// </summary>
    /// <param name="name">The label of a string - can be nul.</param>
    /// <param name="value">A string value.</param>
    public void Add(string name, string value)
    {
        // The list keeps every entry in order, even duplicates; the dictionary keeps only the
        // first value for each name, compared case-insensitively.
        list.Add((name, value));
        // A null name would make TryAdd throw, so entries without '=' are stored with the whole
        // string as the name.
        if (!dict.ContainsKey(name)) dict.Add(name, value);
    }

    /// <summary>
    /// Gets the Label of the string with the specified index. Index must exist!
    /// </summary>
    /// <param name="index">The index of the string.</param>
    /// <returns>The value of label or null is label is not defined.</returns>
    public string GetName(int index) => list[index].Name;

    /// <summary>
    /// Get a Value of the string with the specified index. Index must exist!
    /// </summary>
    /// <param name="index">The index of the string.</param>
    /// <returns>String value.</returns>
    public string GetValue(int index) => list[index].Value ?? "";

    /// <summary>
    /// Get the value by label. This is the way most oftenly may be used.
    /// </summary>
    /// <param name="name">The label.</param>
    /// <returns>String value.</returns>
    public string GetValue(string name)
    {
        // A missing name and a name with a null value both give "".
        dict.TryGetValue(name, out string v);
        return v ?? "";
    }

    /// <summary>
    /// Checks if there is a label with the specified value.
    /// </summary>
    /// <param name="s">The string that may exist inside the list</param>
    /// <returns>True if string is found.</returns>
    public bool ContainsName(string s)
    {
        return dict.ContainsKey(s);
    }

    public void Clear()
    {
        this.list.Clear();
        this.dict.Clear();
    }
    
    public IEnumerator<(string Name, string Value)> GetEnumerator()
        => this.list.Select(c => (c.Name, c.Value ?? "")).GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        => this.GetEnumerator();

    public int Count => this.list.Count;

    public void AddAndParseStrings(IEnumerable<string> list)
    {
        foreach (var l in list)
            ParseAndAdd(l);
    }

    
    public void RemoveAt(int index)
    {
        var thisName = list[index].Name;
        list.RemoveAt(index);
        // After removing an entry, the lookup falls back to the next remaining entry with the same
        // name, so first-wins lookup still holds.
        var found = list.FindIndex(x => dict.Comparer.Equals(thisName, x.Name));
        if (found != -1)
        {
            dict[list[found].Name] = list[found].Value;
        }
        else
        {
            dict.Remove(thisName);
        }
    }

    public void ParseAndAdd(string value)
    {
        // Only the first '=' splits; later ones stay in the value, e.g. "a=b=c" gives name a and
        // value b=c.
        int i = value.IndexOf('=');
        if (i != -1)
        {
            var entryName = value.Substring(0, i).Trim();
            var entryValue = value.Substring(i + 1).Trim();
            Add(entryName, entryValue);
        }
        else
        {
            Add(value, null);
        }
    }

    public string GetRawValue(int index)
    {
        var entry = list[index];
        // Rebuilds the text around the trimmed name and value; entries without '=' return only the
        // name.
        return entry.Value != null ? entry.Name + "=" + entry.Value : entry.Name ?? ""; 
    }

    /// <summary>
    /// Adds the file's lines, each parsed as by ParseAndAdd.
    /// </summary>
    public void LoadFromFile(string fileName)
    {
        AddAndParseStrings(File.ReadAllLines(fileName));
    }
}
