/*
 * Draws a schematic parameter as a single line of text. Hidden parameters and the placeholder text
 * are skipped, and the colour comes from the link hover state or from the empty-value preference.
 * When the parameter sits on a wire or a harness block, the anchor corners are taken near the
 * wire's longest segment or near the block's default designator position. HasVariants reports when
 * a parameter's value depends on the active variant during multi-variant export.
 */
using System;
using System.Drawing;

using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Painter.Extensions;

using SCH = Rt_Schematic;
using SCHIFace = SCHInterfaces;

using TPoint = System.Windows.Point;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
  public class SchParameterDrawGraphObject : ComplexTextDrawGraphObject
  {
    public override void DoDraw(DrawObjectInfo graphicalObject, ISchPainterContext context) {
      var schParameter = graphicalObject.DrawObj as SCHIFace.ISchParameter;
      if (schParameter == null)
        return;

			if (schParameter.GetState_IsHidden())
				return;

      var displayString = schParameter.GetState_DisplayString() ?? string.Empty;

			if (string.CompareOrdinal(displayString, "<no parameter>") == 0)
				return;

      var color = GetDrawingColorForObject(graphicalObject, context, ColorManager.FromDelphiColor(schParameter.GetState_DisplayColor()));
      var point = GetJustifiedLocation(context, schParameter);

			// A value starting with '=' is an empty value, so its color is taken from the preferences
			bool isEmptyValue = false;
      // The hover branch comes first, so a hovered parameter with a URL is only lightened. It is
      // never flagged as an empty value, even when its text starts with '='.
      if (schParameter.GetState_IsMouseOver()
          && !string.IsNullOrEmpty(schParameter.GetState_Url())) {
        color = ColorManager.ApplyLight(color, 80);
      }
			else if (displayString.Length > 0 && displayString[0] == '=')
			{
				color = ColorManager.FromDelphiColor(context.Preferences.Get_EmptyValueTextColor());
				isEmptyValue = true;
			}

			// Empty values are left out only in metafile output. The superscript and the
			// special-string label below are still handled either way.
			if (!isEmptyValue || !context.Settings.IsMetaFile)
			{
				var fontInfo = GetFontInfo(context, schParameter.GetState_DisplayFontId());
				DrawSingleLineText(context, point.X, point.Y,  displayString, fontInfo,
					GetBrushInfo(context, color, true), TextAlignment.Bottom,
					schParameter.GetState_DrawOrientation(), true);
			}

			if (!string.IsNullOrEmpty(schParameter.GetState_SuperscriptString()))
				DrawSuperscript(context, schParameter);

			// The raw text is labelled only when it differs from the displayed string, and never
			// in metafile output.
			if (context.Preferences.Get_DisplayNameSpecialString() && !String.Equals(displayString, schParameter.GetState_Text()) && !context.Settings.IsMetaFile)
			  DrawDisplayNameSpecialString(context, schParameter);
    }


    protected override bool GetClosestCorners(DrawObjectInfo graphicalObject, ISchPainterContext context, out Point location1, out Point location2) {
      var wire = graphicalObject.DrawObj.GetState_Container() as SCHIFace.IWire;
      ISchematicHarnessLayoutCovering harnessBlock;
      if (wire != null) {
        var count = wire.GetState_VerticesCount();
        double maxLength = 0;
        int itemIndex = 0;

        // The loop scans each segment between consecutive vertices and keeps the longest one. The
        // strict comparison keeps the first of several equal-length segments.
        for (int i = 1; i < count; i++) {
          var l = GeometryMaker.GeometryUtils.CalculateDistance(wire.GetState_Vertex(i).ToPoint(), wire.GetState_Vertex(i + 1).ToPoint());
          if (l > maxLength) {
            maxLength = l;
            itemIndex = i;
          }
        }

        // The midpoint of the longest segment becomes a 1×1 rectangle, so the closest corners of
        // the child bounds are measured against that single point.
        var middle = GeometryMaker.GeometryUtils.CalculateCenter(wire.GetState_Vertex(itemIndex).ToPoint(), wire.GetState_Vertex(itemIndex + 1).ToPoint());

        Extensions.Utils.GetClosestCorners(graphicalObject.NonAccessibleChildrenBounds, new Rectangle(middle.X, middle.Y, 1, 1),
          out location1, out location2);

        return true;
      }

      if ((harnessBlock = (graphicalObject.DrawObj.GetState_Container() as ISchematicHarnessLayoutCovering)) != null) {
        Extensions.Utils.GetClosestCorners(graphicalObject.NonAccessibleChildrenBounds, new Rectangle(harnessBlock.DefaultDesignatorPosition.X, harnessBlock.DefaultDesignatorPosition.Y, 1, 1),
          out location1, out location2);

        return true;
      }

      // When the container is neither a wire nor a harness block, the inherited corner choice
      // applies.
      return base.GetClosestCorners(graphicalObject, context, out location1, out location2);
    }
    protected override bool HasVariants(DrawObjectInfo graphicalObject, ISchPainterContext context)
		{
	    // Variant handling applies only to multi-variant export. It also needs a parameter whose
	    // owning component has variants and a current variation other than the sentinel id.
	    if (!context.Settings.IsMultiVariantExport)
		    return false;

	    if (!(graphicalObject.DrawObj is SCHIFace.ISchParameter schParameter))
		    return false;

	    var owner = schParameter.GetOwnerComponent();
	    // With no owning component the id is null, and that null is passed on to the project's
	    // HasVariants check.
	    var componentUniqueId = owner?.GetState_UniqueId();
	    if (context.ProjectContext.CurrentVariationId == "No_Variant_Unique_Id" || !context.ProjectContext.HasVariants(componentUniqueId))
		    return false;

	    var text = schParameter.GetState_Text();
	    // A value that starts with '=' is treated as variant-driven. Blank or whitespace-only text
	    // never is.
	    return !string.IsNullOrWhiteSpace(text) && text.StartsWith("=");

		}
}
}
