/*
 * Removes links from a blanket: either all of them, or the link to one given object. Each removal
 * cascades into a matching disconnect command on the other object, passing this blanket's id as
 * the counterpart, so both sides end up unlinked. ObjectId from the base class holds the blanket
 * id, and Layer2Id.Empty marks a target that was not given.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.Connectivity;

public class BlanketDisconnect : DisconnectObject
{
	private readonly Layer2Id directiveObjectId;
	private readonly Layer2Id connectionId;
	private readonly Layer2Id partId;
	private readonly Layer2Id sheetSymbolId;

	/// <summary>
	/// Blanket-only form: all four target ids are Empty, which makes Execute remove every link the
	/// blanket holds.
	/// </summary>
	public BlanketDisconnect(Layer2Id blanketId)
		: this(blanketId, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty, Layer2Id.Empty)
	{
	}

	/// <summary>
	/// If more than one target id is set, Execute acts only on the first non-empty one, in the
	/// order directive object, connection, part, sheet symbol.
	/// </summary>
	public BlanketDisconnect(Layer2Id blanketId, Layer2Id directiveObjectId, Layer2Id connectionId,
		Layer2Id partId, Layer2Id sheetSymbolId) : base(blanketId)
	{
		this.directiveObjectId = directiveObjectId;
		this.connectionId = connectionId;
		this.partId = partId;
		this.sheetSymbolId = sheetSymbolId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var blanketObj = editHandler.GetObject(ObjectId);
		var blanket = blanketObj as Design.Blanket;
		if (blanket == null)
		{
			return;
		}

		// Each Disconnect* call on the blanket returns the ids it dropped, and one follow-up
		// command runs per id so the other object removes its link back.
		if (directiveObjectId == Layer2Id.Empty &&
			connectionId == Layer2Id.Empty &&
			partId == Layer2Id.Empty &&
			sheetSymbolId == Layer2Id.Empty)
		{
			foreach (var id in blanket.DisconnectDirectiveObjects())
			{
				var newDisconnect = new DirectiveObjectDisconnect(id, Layer2Id.Empty, ObjectId);
				newDisconnect.Execute(editHandler);
			}

			foreach (var id in blanket.DisconnectConnections())
			{
				var newDisconnect = new ConnectionDisconnect(id, Layer2Id.Empty, Layer2Id.Empty, ObjectId, Layer2Id.Empty);
				newDisconnect.Execute(editHandler);
			}

			foreach (var id in blanket.DisconnectParts())
			{
				var newDisconnect = new PartDisconnect(id, ObjectId);
				newDisconnect.Execute(editHandler);
			}

			foreach (var id in blanket.DisconnectSheetSymbols())
			{
				var newDisconnect = new SheetSymbolDisconnect(id, ObjectId);
				newDisconnect.Execute(editHandler);
			}
		}
		else if (directiveObjectId != Layer2Id.Empty)
		{
			// The follow-up runs only when the blanket reports that it actually held the link, so
			// an unknown id triggers no cascade.
			bool result = blanket.DisconnectDirectiveObject(directiveObjectId);
			if (result)
			{
				var newDisconnect = new DirectiveObjectDisconnect(directiveObjectId, Layer2Id.Empty, ObjectId);
				newDisconnect.Execute(editHandler);
			}
		}
		else if (connectionId != Layer2Id.Empty)
		{
			bool result = blanket.DisconnectConnection(connectionId);
			if (result)
			{
				var newDisconnect = new ConnectionDisconnect(connectionId, Layer2Id.Empty, Layer2Id.Empty, ObjectId, Layer2Id.Empty);
				newDisconnect.Execute(editHandler);
			}
		}
		else if (partId != Layer2Id.Empty)
		{
			bool result = blanket.DisconnectPart(partId);
			if (result)
			{
				var newDisconnect = new PartDisconnect(partId, ObjectId);
				newDisconnect.Execute(editHandler);
			}
		}
		else if (sheetSymbolId != Layer2Id.Empty)
		{
			bool result = blanket.DisconnectSheetSymbol(sheetSymbolId);
			if (result)
			{
				var newDisconnect = new SheetSymbolDisconnect(sheetSymbolId, ObjectId);
				newDisconnect.Execute(editHandler);
			}
		}
	}
}
