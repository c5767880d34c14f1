/*
 * Extends the rectangle comparer to text-frame objects. It registers the inherited properties
 * first, then border, alignment, word wrap, clipping, margin, text and font. It also adds the
 * frame's text to the inherited matching methods.
 */
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Matching;
using TeldeZa.Sch.Context;
using TeldeZa.Sch.FontManagement;
using Melnotro.Forage;
using Melnotro.Forage.Helpers;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

 internal class SchTextFrameComparer<TObj> : SchRectangleComparer<TObj>
    where TObj : ISch_TextFrame
{
	public SchTextFrameComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
	{
	}

    public override void RegisterProperties()
	{
		base.RegisterProperties();
        RegisterProperty("ShowBorder", obj => obj.GetState_ShowBorder());
        RegisterProperty("Alignment", obj => obj.GetState_Alignment());
        RegisterProperty("WordWrap", obj => obj.GetState_WordWrap());
        RegisterProperty("ClipToRect", obj => obj.GetState_ClipToRect());
        RegisterProperty("TextMargin", obj => obj.GetState_TextMargin());
        RegisterProperty("Text", obj => obj.GetState_Text());
        // The stored font id is first resolved through FontManager, and the resulting font objects
        // are then compared with FontComparer rather than as plain values.
        RegisterProperty("Font", obj => FontManager.GetFont(obj.GetState_FontId()), obj => FontComparer);
	}

	protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
	{
        // The text selector is appended after the base matching methods, so it extends the
        // inherited list rather than replacing it.
        return ConcatMatchingMethods(base.GetMatchingMethods(), new MatchingMethodsProvider<TObj>.MatchingMethod[]
		{
			obj => obj.GetState_Text(),
		});
	}
}
