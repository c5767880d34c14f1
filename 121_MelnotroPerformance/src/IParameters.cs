/*
 * Declares a string-keyed, enumerable set of typed parameter values. Entries can be read by key or
 * by position, are set and read through typed methods for each of the four value kinds, and can be
 * converted to and from an XML string.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Performance;

public interface IParameters : IEnumerable<KeyValuePair<string, IParameterValue>> {
    int Count { get; }

    bool TryGetValue (string key, out IParameterValue value);
    bool ContainsKey (string key);
    string GetKey (int index);
    IParameterValue GetValue (int index);
    void Clear ();

    void SetStringValue (string key, string value);
    void SetDoubleValue (string key, double value);
    void SetIntegerValue (string key, long value);
    void SetBooleanValue (string key, bool value);

    string GetStringValue (string key);
    double GetDoubleValue (string key);
    long GetIntegerValue (string key);
    bool GetBooleanValue (string key);

    string GetAsXml ();
    void SetFromXml (string value);

    bool IsEqualTo (IParameters other);
}
