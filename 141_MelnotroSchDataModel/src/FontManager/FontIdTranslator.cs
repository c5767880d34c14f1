/*
 * Maps source font ids to translated ids through a fixed array; ids must lie in 0 to 999, and ids
 * never set translate to 0.
 */
namespace Melnotro.Sch.DataModel.FontManager;

public class FontIdTranslator
{
	public int GetTranslation(int fontId)
	{
		return idTranslation[fontId];
	}

	public void SetTranslation(int sourceFontId, int translatedFontId)
	{
		idTranslation[sourceFontId] = translatedFontId;
	}

	private const int MaxFontCount = 1000;

	private readonly int[] idTranslation = new int[MaxFontCount];
}
