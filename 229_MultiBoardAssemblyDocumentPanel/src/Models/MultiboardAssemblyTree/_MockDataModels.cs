/*
 * Simple tree data objects. MockTreeItemDataObject implements IDataObject with a fresh Id, empty
 * parent and source ids, an empty name and visible defaults, and UpdateState does nothing. The
 * part, part-item and physical-connection classes extend GenericTreeItemDataObject, and
 * PartDataObject defaults to a PCB part type.
 */
using System;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Contracts;
using RT_MBA.Controller;
using RT_MBA.Types;

namespace MultiBoardAssembly.DocumentPanel.Models.MultiboardAssemblyTree;
		
public class MockTreeItemDataObject : IDataObject
{
	public Guid Id { get; set; } = Guid.NewGuid();
	public Guid ParentId { get; set; } = Guid.Empty;
	public Guid SourceId { get; set; } = Guid.Empty;
	public virtual string Name { get; set; } = "";
	public virtual bool IsVisible { get; set; } = true;
	public IMBA_ObjectStateController ObjectStateController { get; set; }
	public IMBA_SelectionController SelectionController { get; set; }
	public IMBA_DocumentController DocumentController { get; set; }
	/// <summary>
	/// Has no setter, so Kind keeps its default enum value.
	/// </summary>
	public TMBAObjectKind Kind { get; }
	public virtual bool IsLocked { get; set; }
	public virtual bool IsSelected { get; set; }

	public void UpdateState()
	{
	}
}

internal class PartDataObject : GenericTreeItemDataObject, IPartDataObject
{
	public TMBAPartType PartType { get; set; } = TMBAPartType.ptPCB;
	public string PartFileName { get; set; }
	public string Designator { get; set; }
	public string Title { get; set; }
	/// <summary>
	/// Links a part to the part that contains it.
	/// </summary>
	public IPartDataObject ParentPartData { get; set; }
}

public class PartItemDataObject : GenericTreeItemDataObject, IPartItemDataObject
{
	public IPartDataObject ParentPartData { get; set; }
}

public class PhysicalConnectionDataObject : GenericTreeItemDataObject
{
	public string Designator { get; set; }
	public string NetName { get; set; }
}
