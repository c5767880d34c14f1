/*
 * Compares schematic notes using the text-frame comparison, plus the note's author and whether it
 * is collapsed.
 */
namespace TeldeZa.Sch.Comparer
{
	internal class SchNoteComparer(SchComparer schComparer, Contracts.IComparisonContext context) : SchTextFrameComparer<Rt_Schematic.ISch_Note>(schComparer, context)
	{
		public override void RegisterProperties()
		{
			// The inherited text-frame properties are registered first.
			base.RegisterProperties();

			RegisterProperty("Author", obj => obj.GetState_Author());
			RegisterProperty("Collapsed", obj => obj.GetState_Collapsed());
		}
	}
}
