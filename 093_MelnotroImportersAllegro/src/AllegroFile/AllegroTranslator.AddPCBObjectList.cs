namespace Melnotro.Importers.Allegro.AllegroFile;

public static partial class AllegroTranslator
{
	public partial class TAllegroTranslator
	{
		/// <summary>
		/// Adds the board objects the creators made (lines, arcs, texts, shapes) to the board.
		/// </summary>
		private void AddPCBObjectList(List<object> pcbObjList)
		{
			foreach (object pcbObj in pcbObjList)
			{
				if (pcbObj is RT_PCB.IPCB_Primitive primitive)
					fIBoard.AddPCBObject(primitive);
			}
		}
	}
}
