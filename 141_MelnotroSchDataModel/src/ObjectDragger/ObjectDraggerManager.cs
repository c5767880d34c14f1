/*
 * Provides the three drag commands through IObjectDraggerManager. Each call builds a new
 * ObjectDragger for the given document and view and runs one command, so no state is kept between
 * calls.
 */
using SCHInterfaces;
using rt_basic;
using Rt_Schematic;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
	public class ObjectDraggerManager : IObjectDraggerManager
	{
		public void DragSingleItem(ISCH_DocumentInterface document, IServerDocumentView view)
		{
			new ObjectDragger(document, view).DragSingleItem();
		}

		public void SelectionDrag(ISCH_DocumentInterface document, IServerDocumentView view, bool chooseLocation)
		{
			new ObjectDragger(document, view).SelectionDrag(chooseLocation);
		}

		public void DragItems(ISCH_DocumentInterface document, IServerDocumentView view)
		{
			new ObjectDragger(document, view).DragItems();
		}
	}
}
