/*
 * Splits lines that begin with "S!" on '!' and stores the fields under caller-supplied keys,
 * matched by position and compared case-insensitively. The indexer and TryGetValue return trimmed
 * text, while TryGetOriginalValue returns the raw field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Importers.Allegro.AllegroFile;

public class DataLineDictionary : IReadOnlyDictionary<string, string>
{
  private readonly Dictionary<string, string> data = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

  public string this[string key] => data[key].Trim();
  public IEnumerable<string> Keys => data.Keys;
  public IEnumerable<string> Values => data.Values;

  public int Count => data.Count;

  public bool ContainsKey(string key)
  {
    return data.ContainsKey(key);
  }

  public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
  {
    return data.GetEnumerator();
  }

  public bool TryGetValue(string key, [MaybeNullWhen(false)] out string value)
  {
    if (data.TryGetValue(key, out value))
    {
      value = value.Trim();
      return true;
    }
    return false;
  }

  public bool TryGetOriginalValue(string key, [MaybeNullWhen(false)] out string value)
  {
    return data.TryGetValue(key, out value);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
  {
    return GetEnumerator();
  }
  
  private void Add(string key, string value)
  {
    data.Add(key, value);
  }

  public static bool TryParse(string aLine, string[] keys, [MaybeNullWhen(false)] out DataLineDictionary dateLineDict)
  {
    dateLineDict = null;
    if (ParseLine(aLine, out var words))
    {
      dateLineDict = new DataLineDictionary();
      
      for (var i = 0; i < words.Length; i++)
      {
        // The first field is always "S": "S!A!B" gives S, A, B. If there are fewer keys than
        // fields, an index error is thrown. A key repeated case-insensitively makes Add throw.
        dateLineDict.Add(keys[i], words[i]);
      }
      
      return true;
    }

    return false;
  }

  private static bool ParseLine(string aLine, [MaybeNullWhen(false)] out string[] words)
  {
    words = null;
    if (!aLine.StartsWith("S!"))
    {
      return false;
    }

    // Empty fields are kept, so "S!!X" yields three fields.
    words = aLine.Split(new[] { '!' }, StringSplitOptions.None);
    return true;
  }
}
