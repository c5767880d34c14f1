using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.EmptyImplementations;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using SCHInterfaces;

namespace Melnotro.Har.LayoutDrawing.DesignUtils.Factories
{
	public static class HarnessLayoutDrawingConnectionsArrayManagerFactory
	{
		/// <summary>
		/// Has no fields, so one instance serves every drawing.
		/// </summary>
		private static readonly HarnessLayoutDrawingConnectionsArrayManagerEmpty EmptyManager = new HarnessLayoutDrawingConnectionsArrayManagerEmpty();
		
		/// <summary>
		/// Picks the manager from the owner of the drawing's data object. A real
		/// HarnessLayoutDrawingConnectionsArrayManager is built only when that owner is
		/// ISchHarnessLayoutDrawing; otherwise the shared empty manager is returned, whose members
		/// do nothing.
		/// </summary>
		public static IHarnessLayoutDrawingConnectionsArrayManager CreateManager(HarnessLayoutDrawing layoutDrawing)
		{
			var SchOwner = layoutDrawing.DataObject.GetOwner();
			
			return SchOwner is ISchHarnessLayoutDrawing
					? new HarnessLayoutDrawingConnectionsArrayManager(layoutDrawing)
					: EmptyManager;
		}
	}
}
