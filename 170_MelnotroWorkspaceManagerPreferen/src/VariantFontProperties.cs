/*
 * Plain font description whose constructor sets defaults: Times New Roman, size 10, no italic,
 * bold, underline or strikeout, and Color 255u.
 */
namespace Melnotro.WorkspaceManager.Preferences
{
	public class VariantFontProperties
	{
		public string FontName { get; set; }
		public int Size { get; set; }
		public bool Italic { get; set; }
		public bool Bold { get; set; }
		public bool Underline { get; set; }
		public bool StrikeOut { get; set; }
		public uint Color { get; set; }

		public VariantFontProperties()
		{
			FontName = "Times New Roman";
			Size = 10;
			Italic = false;
			Bold = false;
			Underline = false;
			StrikeOut = false;
			Color = 255u;
		}
	}
}
