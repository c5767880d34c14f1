/*
 * Hands out integer keys for arbitrary objects and resolves or forgets them later.
 */
using System.Collections.Generic;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class ObjectMapper : IObjectMapper
{
	private int fCurrentKey;

	private Dictionary<int, object> fMapping;

	public ObjectMapper()
	{
		fCurrentKey = 0;
		fMapping = new Dictionary<int, object>();
	}

	public int Add(object argnObject)
	{
		// Keys start at 1 and are never reused: Add, Add, Remove(1), Add returns 1, 2, then 3.
		fCurrentKey++;
		fMapping[fCurrentKey] = argnObject;
		return fCurrentKey;
	}

	public object Get(int argKey)
	{
		if (fMapping.TryGetValue(argKey, out var value))
		{
			return value;
		}
		// Unknown or removed keys resolve to null instead of throwing.
		return null;
	}

	public void Remove(int argKey)
	{
		fMapping.Remove(argKey);
	}
}
