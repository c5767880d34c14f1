/*
 * Copies data from a graphical object's sch data into the model object with the given id. The data
 * object is taken once, in the constructor. Execute then updates the target either as an entry
 * container fed by rectangular-entry-container data, or as a basic entry fed by basic-entry data.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands;

public class ForwardSchDataToEntryContainer : Editor.Command
{
	private readonly Layer2Id guid;
	private readonly Sch.Interfaces.Objects.ISchDataContainer? schDataObject;

	public ForwardSchDataToEntryContainer(Layer2Id guid, SCHInterfaces.IGraphicalObject graphicalObject)
	{
		this.guid = guid;
		// Null when the graphical object is not a data-object owner or its data is not an
		// ISchDataContainer; Execute then changes nothing.
		schDataObject = (graphicalObject as DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject() as Sch.Interfaces.Objects.ISchDataContainer;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var entryContainerObj = editHandler.GetObject(guid);

		var entryContainer = entryContainerObj as Design.EntryContainer;
		if (entryContainer != null)
		{
			var schDataEntryContainer = schDataObject as Sch.Interfaces.Objects.ISchDataRectangularEntryContainer;
			if (schDataEntryContainer != null)
			{
				entryContainer.UpdateFromSchData(schDataEntryContainer);
				// Returning here keeps the basic-entry path from also running for the same object.
				return;
			}
		}

		var basicEntry = entryContainerObj as Design.BasicEntry;
		if (basicEntry != null)
		{
			var schData = schDataObject as Sch.Interfaces.Objects.ISchDataBasicEntry;
			if (schData != null)
			{
				basicEntry.UpdateFromSchData(schData);
			}
		}
	}
}
