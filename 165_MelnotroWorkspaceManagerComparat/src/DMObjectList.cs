/*
 * List of DMObject tied to one Document; Add drops null items, but only when called through this
 * type.
 */
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

internal class DMObjectList : List<DMObject>
{
	public Document Document { get; set; }

	public DMObjectList(Document document)
	{
		Document = document;
	}

	public new void Add(DMObject item)
	{
		if (item != null)
		{
			base.Add(item);
		}
	}
}
