/*
 * Helpers used inside mapping profiles: extension methods read the per-call items dictionary of a
 * map call, and MappingHelper uses two of those items, a style normalization result and a style
 * denormalization result, to turn style objects into integer ids and ids back into styles, falling
 * back to 0 or to rendering defaults when data is missing. Other helpers convert pictures between
 * bitmaps and byte arrays, resolve logical objects by id from a DrawingDocument item, and tell a
 * mapping expression which destination members to skip.
 */
using System;
using System.Drawing;
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using AutoMapper;
using MelnotroHlpFill = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;
using SDFontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using PresentationArrowStyle = Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.ArrowStyle;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping;

internal static class ResolutionContextExtensions
{
	/// <summary>
	/// The items the map was called with (AutoMapper 10 gives them through the context's options);
	/// false when there are none to read.
	/// </summary>
	private static bool TryGetItems(this ResolutionContext context, out IDictionary<string, object> items)
	{
		// Reading Items can throw InvalidOperationException when the map call was not given items;
		// catching it lets both GetItem overloads treat that case like a null context.
		try
		{
			items = context?.Items;
		}
		catch (InvalidOperationException)
		{
			items = null;
		}

		return items != null;
	}

	public static T GetItem<T>(this ResolutionContext context, string key)
	{
		if (!context.TryGetItems(out var items))
			throw new InvalidOperationException("Resolution context does not have items.");
		if(!items.TryGetValue(key, out var item))
			throw new InvalidOperationException($"Item with key '{key}' not found.");

		// A stored value of another type makes this cast throw InvalidCastException instead of
		// failing with the messages above.
		return (T)item;
	}

	public static T GetItem<T>(this ResolutionContext context, string key, T defaultValue)
	{
		// Unlike the overload above, a missing items dictionary or key is not an error here; only
		// a value of the wrong type still throws at the cast.
		if (!context.TryGetItems(out var items))
			return defaultValue;
		if (!items.TryGetValue(key, out var item))
			return defaultValue;

		return (T)item;
	}
}

public static class MappingExpressionExtensions
{
	public static IMappingExpression<TSource, TDest> IgnoreAllNullStructure<TSource, TDest>(this IMappingExpression<TSource, TDest> expression)
	{
		// dest is the destination object, not the member: for a reference-type destination every
		// member is mapped, while for a struct destination members whose source value is null are
		// skipped, leaving the struct's existing value.
		expression.ForAllMembers(opt => opt.Condition((src,dest, srcMember) =>
			!dest.GetType().IsValueType || srcMember != null));
		return expression;
	}

	public static IMappingExpression<TSource, TDest> IgnoreAll<TSource, TDest>(this IMappingExpression<TSource, TDest> expression)
	{
		expression.ForAllMembers(opt => opt.Ignore());
		return expression;
	}

	public static IMappingExpression<TSource, TDestination> IgnoreAllBase<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
	{
		// Members are mapped only when declared directly on TDestination and a same-named public
		// property is declared directly on TSource; anything inherited on either side is ignored.
		// Example: Derived : Base with Base.Id and Derived.Width, and a source declaring Width
		// only, gives Id ignored and Width mapped.
		var flagsDest = System.Reflection.BindingFlags.Instance
			| System.Reflection.BindingFlags.Public
			| System.Reflection.BindingFlags.DeclaredOnly;
		var destinationProperties = typeof(TDestination).GetProperties(flagsDest);
		var flagsSource = System.Reflection.BindingFlags.Instance
			| System.Reflection.BindingFlags.Public;
		var sourceType = typeof(TSource);

		foreach (var property in typeof(TDestination).GetProperties(flagsSource))
		{
			if (!destinationProperties.Contains(property) ||
				sourceType.GetProperty(property.Name, flagsDest) == null)
			{
				expression.ForMember(property.Name, opt => opt.Ignore());
			}
		}

		return expression;
	}

}

public static class MappingHelper
{
	public static int GetStyleId<TSource>(this ResolutionContext context, StyleType styleType, TSource style)
	{
		// Both the normalization and the denormalization results are found in the items under
		// their type names, so callers must store them with those nameof keys.
		var styleContextKey = nameof(StyleNormalizationResult);
		var styleData = context.GetItem<StyleNormalizationResult>(styleContextKey, null);
		if (style is null || styleData == null)
			return 0;

		// Each case guard pairs a style type with its expected runtime type; a mismatch, such as
		// StyleType.FillStyle with a LineStyle, falls through to default and yields 0, the same
		// value as an unknown style.
		switch (styleType)
		{
			case StyleType.LineStyle when style is LineStyle lineStyle:
				return styleData.LineStylesIds.TryGetValue(lineStyle, out var lineStyleId) ? lineStyleId : 0;
			case StyleType.FillStyle when style is MelnotroHlpFill fillStyle:
				return styleData.FillStylesIds.TryGetValue(fillStyle, out var fillStyleId) ? fillStyleId : 0;
			case StyleType.FontStyle when style is SDFontStyle fontStyle:
				return styleData.FontStylesIds.TryGetValue(fontStyle, out var fontStyleId) ? fontStyleId : 0;
			case StyleType.ArrowStyle when style is PresentationArrowStyle arrowStyle:
				return styleData.ArrowStylesIds.TryGetValue(arrowStyle, out var arrowStyleId) ? arrowStyleId : 0;
			default:
				return 0;
		}
	}

	public static LineStyle GetLineStyleById(this ResolutionContext context, int? source)
	{
		// A null id, missing denormalization data or an unknown id all give Clone() of the default
		// line style; a found style is also returned through Clone() rather than as the stored
		// instance. The three methods below follow the same pattern.
		if (!source.HasValue)
			return RenderingDefaults.DefaultLineStyle.Clone();

		var id = source.Value;
		var styleContextKey = nameof(StyleDenormalizationResult);
		var styleData = context.GetItem<StyleDenormalizationResult>(styleContextKey, null);
		if (styleData is null)
			return RenderingDefaults.DefaultLineStyle.Clone();

		return styleData.LineStyleIdToLineStyle.TryGetValue(id, out var lineStyle) ? lineStyle.Clone() : RenderingDefaults.DefaultLineStyle.Clone();
	}

	public static MelnotroHlpFill GetFillStyleById(this ResolutionContext context, int? source)
	{
		if (!source.HasValue)
			return RenderingDefaults.DefaultFillStyle.Clone();

		var id = source.Value;
		var styleContextKey = nameof(StyleDenormalizationResult);
		var styleData = context.GetItem<StyleDenormalizationResult>(styleContextKey, null);
		if (styleData is null)
			return RenderingDefaults.DefaultFillStyle.Clone();

		return styleData.FillStyleIdToFillStyle.TryGetValue(id, out var fillStyle) ? fillStyle.Clone() : RenderingDefaults.DefaultFillStyle.Clone();
	}

	public static SDFontStyle GetFontStyleById(ResolutionContext context, int? source)
	{
		if (!source.HasValue)
			return RenderingDefaults.DefaultFontStyle.Clone();

		var id = source.Value;
		var styleContextKey = nameof(StyleDenormalizationResult);
		var styleData = context.GetItem<StyleDenormalizationResult>(styleContextKey, null);
		if (styleData is null)
			return RenderingDefaults.DefaultFontStyle.Clone();

		return styleData.FontStyleIdToFontStyle.TryGetValue(id, out var fontStyle) ? fontStyle.Clone() : RenderingDefaults.DefaultFontStyle.Clone();
	}

	public static PresentationArrowStyle GeArrowStyleById(ResolutionContext context, int? source)
	{
		if (!source.HasValue)
			return RenderingDefaults.DefaultArrowStyle.Clone();

		var id = source.Value;
		var styleContextKey = nameof(StyleDenormalizationResult);
		var styleData = context.GetItem<StyleDenormalizationResult>(styleContextKey, null);
		if (styleData is null)
			return RenderingDefaults.DefaultArrowStyle.Clone();

		return styleData.ArrowStyleIdToArrowStyle.TryGetValue(id, out var arrowStyle) ? arrowStyle.Clone() : RenderingDefaults.DefaultArrowStyle.Clone();
	}

	public static byte[] GetArrayFromBitmap(PictureDocumentItem picture)
	{
		if (picture.Bitmap != null)
			return BitmapHelper.BitmapToArray(picture.Bitmap);

		// A picture without a bitmap maps to an empty array rather than null.
		return CollectionHelper.Empty<byte>();
	}

	public static Bitmap? GetBitmapFromArray(PictureDocumentItemData data)
	{
		// The reverse direction yields null for both a null and an empty byte array.
		if (!CollectionHelper.IsNullOrEmpty(data.Bitmap))
			return BitmapHelper.ArrayToBitmap(data.Bitmap);

		return null;
	}

	public static BaseLogicalObject? GetLogicalObject(ResolutionContext context, int? source)
	{
		// The document is taken from the map call's items; without it, or without an id, no lookup
		// is attempted and null is returned.
		var drawingContextKey = "DrawingDocument";
		var document = context.GetItem<DrawingDocument?>(drawingContextKey, null);
		if (document is null || !source.HasValue)
		{
			return null;
		}

		return document.LogicalDocument.GetItemById(source.Value);
	}
}
