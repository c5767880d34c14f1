/*
 * Connections array manager whose every member does nothing. The factory returns it when the
 * drawing's owner is not a layout drawing, so callers don't need a null check.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils.EmptyImplementations
{
	public class HarnessLayoutDrawingConnectionsArrayManagerEmpty : IHarnessLayoutDrawingConnectionsArrayManager
	{
		public void InitChangingProcess()
		{
		}

		public void RemoveConnectionsByOwnerObjectId(Sch.Layer2Base.Design.Layer2Id ownerObjectId)
		{
		}

		public void FinishChangingProcess(CommandsExecutor commandsExecutor = null)
		{
		}

		public void ClearInternalArray()
		{
		}

		public void AddConnectionsFromBundle(HarnessBundle bundle)
		{
		}
	}
}
