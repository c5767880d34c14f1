/*
 * Attaches a functional connection line to a functional block once both ids resolve to the right
 * types. The line attempts the attachment itself, using the editor's connectivity tolerance. The
 * block records the line only when that attempt reports success.
 */
using Melnotro.Sch.Core.Commands.Connectivity;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Commands.ElectronicsSystemDesign;

public class FunctionalBlockConnectionLineConnect : ConnectObjects
{
	private readonly Layer2Id functionalBlockId;
	private readonly Layer2Id functionalConnectionLineId;

	public FunctionalBlockConnectionLineConnect(Layer2Id functionalBlockId, Layer2Id functionalConnectionLineId)
	{
		this.functionalBlockId = functionalBlockId;
		this.functionalConnectionLineId = functionalConnectionLineId;
	}

	public override void Execute(Editor.ModelEditHandler editHandler)
	{
		var functionalBlockObj = editHandler.GetObject(functionalBlockId);
		var functionalBlock = functionalBlockObj as Design.ElectronicsSystemDesign.FunctionalBlock;
		if (functionalBlock == null)
		{
			return;
		}

		var functionalConnectionLineObj = editHandler.GetObject(functionalConnectionLineId);
		var functionalConnectionLine = functionalConnectionLineObj as Design.ElectronicsSystemDesign.FunctionalConnectionLine;
		if (functionalConnectionLine == null)
		{
			return;
		}

		var connectivityTolerance = editHandler.GetConnectivityTolerance();
		// The boolean result gates the block's side, so this command does not add the line to the
		// block when the line refused the link.
		var result = functionalConnectionLine.ConnectFunctionalBlock(functionalBlock, connectivityTolerance);
		if (result)
		{
			functionalBlock.ConnectConnection(functionalConnectionLine.Id);
		}
	}
}
