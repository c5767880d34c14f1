/*
 * Stores named values that go with an operation. The dictionary is created only on the first add.
 * Add throws on a duplicate name.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Commands.Implementation
{
    public class OperationTag
  {
    private Dictionary<string, object> Parameters => parameters ?? (parameters = new Dictionary<string, object>());
    private Dictionary<string, object> parameters;

    public OperationTag()
    { }

    public OperationTag(string parameterName, object value)
      : this()
    {
      AddParameter(parameterName, value);
    }

    public void AddParameter(string name, object value)
    {
      Parameters.Add(name, value);
    }

    public void AddWeakParameter(string name, object value)
    {
      // The value is wrapped so the tag does not keep it alive. GetParameter unwraps it and
      // returns true with null once the target has been collected.
      AddParameter(name, new WeakReference(value));
    }

    public bool GetParameter(string name, out object value)
    {
      value = null;
      if (parameters == null)
        return false;
      if (!parameters.TryGetValue(name, out value))
        return false;

      if (value is WeakReference weakRef)
        value = weakRef.Target;
      return true;
    }
  }
}
