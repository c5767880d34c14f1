/*
 * Computes the bounding rectangles used when painting schematic objects, adding special cases to
 * the visible-children calculation it inherits. A pin's rectangle covers its own shape, its IEEE
 * symbols, and its name and designator text. The text is measured by attaching a temporary label
 * to the pin, moving and rotating it as the text would be placed, reading its bounds, then
 * detaching it. When a pin has no owning document, text sizes come from an injected string-size
 * calculator instead of the label. Ports are widened for override text, comment threads enclose
 * their visible children, and listed drawing primitives are inflated.
 */
using Melnotro.Dxp.Interfaces;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using rt_basic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.SymbolData;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Preferences.Interfaces;
using Melnotro.Sch.DataModel.Utils;
#nullable enable

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;

public class BrPainting : BrAllVisibleChildren
{
    /// <summary>
    /// Resolved once for the type from the IoC container; it is used only on the paths where the
    /// pin has no owning document.
    /// </summary>
    private static readonly IStringSizeCalculator StringSizeCalc = IoCProvider.Resolve<IStringSizeCalculator>();

    public BrPainting(IGraphicalObject graphicalObj) : base(graphicalObj)
    {
    }

    /// <summary>
    /// Measures the designator at the pin's current orientation using a temporary label attached to
    /// the pin. The finally block detaches that label even if measuring throws, so the pin's
    /// contained objects end up as they were.
    /// </summary>
    public static TCoordRect GetPinDesignatorBoundingRectangle(ISchPin pinObj)
    {
        var document = pinObj.GetOwnerDocumentExt();
        var fontToUse = GetPinDesignatorEffectiveFont(pinObj, document);
        var templateLabel = CreateTemplateLabel(pinObj);
        try
        {
            var boundingRectangle = GetPinDesignatorBoundingRectangle(pinObj, pinObj.GetState_Orientation(), document, templateLabel,
                fontToUse);
            return boundingRectangle;
        }
        finally
        {
            pinObj.RemoveContainedObject(templateLabel);
        }
    }

    /// <summary>
    /// Resets the template label to the pin location at rotation 0, offsets it by margins in
    /// unrotated space, then rotates it about the pin location. Every offset below is therefore
    /// worked out as if the pin were horizontal.
    /// </summary>
    private static TCoordRect GetPinDesignatorBoundingRectangle(ISchPin pinObj, TRotationBy90 savedPinOrientation,
        ISchDocument? document,
        SchLabel templateLabel, int fontToUse)
    {
        templateLabel.SetState_Text(pinObj.GetState_Designator());
        templateLabel.SetState_Location(pinObj.GetState_Location());
        templateLabel.SetState_Orientation(TRotationBy90.eRotate0);
        templateLabel.SetState_FontId(fontToUse);
        int xSize, ySize;
        TLocation basePinLocation = templateLabel.GetState_Location();
        // With an owning document, the label computes its own size. Otherwise the display string
        // is measured by StringSizeCalc at the pin location.
        if (document != null)
        {
            templateLabel.SetState_xSizeySize();
            xSize = templateLabel.GetState_XSize();
            ySize = templateLabel.GetState_YSize();
        }
        else
        {
            // we are in acceptance tests -> no graphical view
            var bounds = StringSizeCalc.GetStringBounds(basePinLocation, templateLabel.GetState_DisplayString(),
                templateLabel.GetState_FontId());
            xSize = bounds.Width();
            ySize = bounds.Height();
        }
        // The designator's custom rotation relative to the pin; a nonzero value changes the
        // offsets for vertical pins and adds a rotation step below.
        var designatorRotation = pinObj.GetState_Designator_CustomPosition_RotationRelative();
        int xDelta, yDelta;
        var totalRotation = TRotationBy90.eRotate0;
        // Example for a 180 pin: a horizontal margin of 100 and a text width of 400 give xDelta =
        // -500. The label's right end then sits 100 left of the pin location, mirroring the 0 case
        // where its left end sits 100 to the right.
        if (savedPinOrientation is TRotationBy90.eRotate0 or TRotationBy90.eRotate180)
        {
            (xDelta, yDelta) = GetPinNumberMargin(pinObj);
            if (savedPinOrientation == TRotationBy90.eRotate180)
                xDelta = -xDelta - xSize;
        }
        else
        {
            // Vertical pins are laid out as if horizontal and finally turned by 90. A 270 pin with
            // a rotated designator is turned by 270 instead.
            totalRotation = TRotationBy90.eRotate90;
            (xDelta, yDelta) = GetPinNumberMargin(pinObj);
            if (savedPinOrientation == TRotationBy90.eRotate90)
            {
                if (designatorRotation != TRotationBy90.eRotate0)
                {
                    // A 90 pin with a rotated designator shifts X by the text height, and Y takes
                    // the fixed value 200000 instead of the vertical margin.
                    xDelta += ySize;
                    //this is a stupid hardcoded (by legacy Melnotro) value, instead of making more sense 'xDelta -= xSize;'
                    yDelta = 200000;
                }
            }
            else
            {
                // savedPinOrientation == TRotationBy90.eRotate270
                if (designatorRotation == TRotationBy90.eRotate0)
                    xDelta = -xDelta - xSize;
                else
                {
                    // Example: with xSize 400, yDelta = -400 - 200000 = -200400.
                    totalRotation = TRotationBy90.eRotate270;
                    xDelta += ySize;
                    yDelta = -xSize - 200000;
                }
            }
        }
        //Rotating once here, once at the end of method, is mainly for the performance.
        //There is never more than one rotation, but we rotate text twice
        if (designatorRotation != TRotationBy90.eRotate0)
            templateLabel.RotateBy90(pinObj.GetState_Location(), designatorRotation);
        // The move comes between the two rotations, so xDelta and yDelta act in the frame after
        // designatorRotation but before totalRotation.
        templateLabel.MoveByXY(xDelta, yDelta);
        templateLabel.RotateBy90(pinObj.GetState_Location(), totalRotation);

        if (document != null)
        {
            // With a document, the label's own rectangle already reflects both rotations and the
            // move.
            return templateLabel.GetState_OwnBoundingRectangle();
        }

        // Without a document, the rectangle is rebuilt from the label's final location: a
        // zero-size rectangle there is grown by the measured text size.
        var location = templateLabel.GetState_Location();
        var rect2 = StringSizeCalc.GetStringBounds(location, templateLabel.GetState_DisplayString(),
            templateLabel.GetState_FontId());
        TCoordRect rect1 = new TCoordRect()
        {
            Location1 = location,
            Location2 = location
        };
        // The designator rotation combined with totalRotation decides which way the text extends
        // from its location.
        var fullRotation = designatorRotation.RotateLeft(totalRotation);
        switch (fullRotation)
        {
            case TRotationBy90.eRotate0:
            case TRotationBy90.eRotate180:
                // Example: text 300 wide and 100 high at (0,0) with combined rotation 0 or 180
                // gives Right 300 and Top 100.
                rect1.Right += rect2.Width();
                rect1.Top += rect2.Height();
                break;
            case TRotationBy90.eRotate90:
            case TRotationBy90.eRotate270:
                // The same text at combined rotation 90 or 270 gives Left -100 and Top 300.
                rect1.Left -= rect2.Height();
                rect1.Top += rect2.Width();
                break;
        }
        return rect1;
    }

    /// <summary>
    /// Returns the designator margins as (horizontal, vertical), taken from preferences or from the
    /// pin's custom values. Any other position mode yields (0, 0).
    /// </summary>
    private static (int, int) GetPinNumberMargin(ISchPin pinObj)
    {
        var designatorMainMargin = 0;
        var designatorSecondaryMargin = 0;
        switch (pinObj.GetState_Designator_PositionMode())
        {
            case TPinItemMode.FollowPreferences:
                designatorMainMargin = Preferences.Preferences.Instance.Get_PinDesignatorHorizontalMargin();
                designatorSecondaryMargin = Preferences.Preferences.Instance.Get_PinDesignatorVerticalMargin();
                break;
            case TPinItemMode.ePinItemMode_Custom:
                designatorMainMargin = pinObj.GetState_Designator_CustomPosition_HorizontalMargin();
                designatorSecondaryMargin = pinObj.GetState_Designator_CustomPosition_VerticalMargin();
                break;
        }

        return (designatorMainMargin, designatorSecondaryMargin);
    }

    private static int GetPinDesignatorEffectiveFont(ISchPin pinObj, ISchDocument? document)
    {
        return GetPinEffectiveFont(pinObj,
            pinObj.GetState_Designator_FontMode(),
            pinObj.GetState_Designator_CustomFontID(),
            document);
    }

    private static int GetPinNameEffectiveFont(ISchPin pinObj, ISchDocument? document)
    {
        return GetPinEffectiveFont(pinObj,
            pinObj.GetState_Name_FontMode(),
            pinObj.GetState_Name_CustomFontID(),
            document);
    }

    /// <summary>
    /// The custom font id is used when there is no graphical view, whatever the mode, and when the
    /// mode is custom. Otherwise the view's system font is picked from the pin's current
    /// orientation: horizontal for 0 and 180, vertical for 90 and 270. The pin must therefore carry
    /// its real orientation when this runs.
    /// </summary>
    private static int GetPinEffectiveFont(ISchPin pinObj, TPinItemMode mode, int customFontId,
        ISchDocument? document)
    {
        var graphicalView = document?.GetGraphicalView();
        if (graphicalView == null) // Acceptance tests
            return customFontId;

        int fontId;
        switch (mode)
        {
            case TPinItemMode.ePinItemMode_Custom:
                fontId = customFontId;
                break;
            default:
                if (pinObj.GetState_Orientation().OneOf(TRotationBy90.eRotate0, TRotationBy90.eRotate180))
                    fontId = graphicalView.GetState_HorizontalSysFontId();
                else
                    fontId = graphicalView.GetState_VerticalSysFontId();
                break;
        }
        return fontId;
    }

    /// <summary>
    /// Creates a fresh label at rotation 0 and adds it to the pin. Each caller must remove it again
    /// with RemoveContainedObject.
    /// </summary>
    private static SchLabel CreateTemplateLabel(ISchPin pinObj)
    {
        var templateLabel = (SchLabel)ObjectsFactory.Instance.CreateObjectById(TObjectId.eLabel);
        templateLabel.SetState_Orientation(TRotationBy90.eRotate0);

        // Container hierarchy is purely a technicality to get TextControl to work properly. It is UNDO-able, but for
        // some reason not REDOable
        pinObj.AddContainedObject(templateLabel);
        return templateLabel;
    }


    /// <summary>
    /// Returns the bounding rectangle of a pin, enlarged by its inner edge and inner symbols.
    /// </summary>
    /// <param name="pinObj">Pin</param>
    /// <returns></returns>
    public TCoordRect GetBoundingRectanglePinWithSymbol(ISchPin pinObj)
    {
        var ownPinRectangle = pinObj.GetState_OwnBoundingRectangle();

        // Initialize with a "default" rectangle
        TIeeeSymbol symbolOuterEdge = pinObj.GetState_Symbol_InnerEdge();
        TIeeeSymbol symbolInnerEdge = pinObj.GetState_Symbol_Inner();
        var orientation = pinObj.GetState_Orientation();
        var pinLocation = pinObj.GetState_Location();
        var outerSymbolRect = new TCoordRect();
        var innerSymbolRect = new TCoordRect();

        // These three PinSymbolUtils calls derive the orientation, mirroring and anchor for the
        // inner-edge symbol. They are repeated below for the inner symbol, reusing and overwriting
        // the same out variables.
        PinSymbolUtils.SetState_SymbolOrientation(symbolOuterEdge, orientation, out var symbolOrientation);
        PinSymbolUtils.SetState_SymbolMirror(orientation, out var symbolIsMirrored);
        PinSymbolUtils.SetState_SymbolLocation(TIeeeSymbolPosition.eInnerEdge, symbolIsMirrored, symbolOuterEdge,
            orientation, pinLocation, out var symbolLocation);

        if (symbolOuterEdge != TIeeeSymbol.eNoSymbol)
        {
            outerSymbolRect = new PinSymbolData().GetSymbolBoundingRectangle(symbolLocation, symbolOrientation,
                symbolIsMirrored, symbolOuterEdge, 10);
        }

        PinSymbolUtils.SetState_SymbolOrientation(symbolInnerEdge, orientation, out symbolOrientation);
        PinSymbolUtils.SetState_SymbolMirror(orientation, out symbolIsMirrored);
        PinSymbolUtils.SetState_SymbolLocation(TIeeeSymbolPosition.eInner, symbolIsMirrored, symbolInnerEdge,
            orientation, pinLocation, out symbolLocation);

        // When symbolOuterEdge is set, the inner symbol's anchor moves 600000 along the pin axis:
        // toward smaller X or Y for 0 and 90, larger X or Y for 180 and 270. Any other orientation
        // value throws.
        if (symbolOuterEdge != TIeeeSymbol.eNoSymbol)
        {
            // Inner symbol is placed 60 mils away from the real border
            switch (orientation)
            {
                case TRotationBy90.eRotate0:
                    symbolLocation.X -= 600000;
                    break;
                case TRotationBy90.eRotate90:
                    symbolLocation.Y -= 600000;
                    break;
                case TRotationBy90.eRotate180:
                    symbolLocation.X += 600000;
                    break;
                case TRotationBy90.eRotate270:
                    symbolLocation.Y += 600000;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Unhandled value for BrPainting pin orientation: {orientation}");
            }
        }

        if (symbolInnerEdge != TIeeeSymbol.eNoSymbol)
        {
            innerSymbolRect = new PinSymbolData().GetSymbolBoundingRectangle(symbolLocation, symbolOrientation,
                symbolIsMirrored, symbolInnerEdge, 10);
        }

        // The result is the pin's own rectangle joined with whichever symbol rectangles exist. The
        // branches keep an unused default rectangle from being merged in.
        if (symbolOuterEdge == TIeeeSymbol.eNoSymbol && symbolInnerEdge == TIeeeSymbol.eNoSymbol)
        {
            return ownPinRectangle; // No symbol - most pins.
        }
        TCoordRect symbolsRectangle = new TCoordRect();
        if (symbolOuterEdge == TIeeeSymbol.eNoSymbol && symbolInnerEdge != TIeeeSymbol.eNoSymbol)
            symbolsRectangle = innerSymbolRect;
        if (symbolOuterEdge != TIeeeSymbol.eNoSymbol && symbolInnerEdge == TIeeeSymbol.eNoSymbol)
            symbolsRectangle = outerSymbolRect;
        if (symbolOuterEdge != TIeeeSymbol.eNoSymbol && symbolInnerEdge != TIeeeSymbol.eNoSymbol)
            symbolsRectangle = GeometryUtils.EnclosingRectangle(innerSymbolRect, outerSymbolRect);

        return GeometryUtils.EnclosingRectangle(symbolsRectangle, ownPinRectangle);
    }

    /// <summary>
    /// Pins, ports and comment threads get their own calculations. Ids in DrawingObjectsIds get
    /// their rectangle inflated by 200000 unless it equals RtSchematicExt.DefaultMaxMinRect. That
    /// case, and every other object, falls through to the base calculation.
    /// </summary>
    protected override TCoordRect GetObjectOwnBoundingRectangle(IGraphicalObject graphicalObj)
    {
        switch (graphicalObj)
        {
            case ISchPin pinObj:
                return GetPinOwnBoundingRectangle(pinObj);
            case ISchPort portObj:
                return GetPortOwnBoundingRectangle(portObj);
            case ICommentThread commentObj:
                return GetCommentThreadOwnBoundingRectangle(commentObj);
        }

        if (DrawingObjectsIds.Contains(graphicalObj.GetState_ObjectId()))
        {
            var rect = graphicalObj.GetState_OwnBoundingRectangle();
            // some shapes (complete lines list) can be out of the bounding rectangle
            // intentionally make bounding rectangle bigger
            if (!GeometryUtils.RectangleEqualRectangle(rect, RtSchematicExt.DefaultMaxMinRect))
            {
                return GeometryUtils.InflateRect(rect, 200000);
            }
        }
        return base.GetObjectOwnBoundingRectangle(graphicalObj);
    }

    /// <summary>
    /// Joins the pin-with-symbols rectangle with the name and designator rectangles, then inflates
    /// the union by 500000. Both text steps share one template label, which is removed at the end.
    /// </summary>
    private TCoordRect GetPinOwnBoundingRectangle(ISchPin pinObj)
    {
        var boundingRectangle = GetBoundingRectanglePinWithSymbol(pinObj);
        var savedPinOrientation = pinObj.GetState_Orientation();
        var document = pinObj.GetOwnerDocumentExt();
        // The orientation is forced to 0 only to obtain the horizontal rectangle, whose Left
        // anchors the name. It is restored before any font lookup, because GetPinEffectiveFont
        // reads the pin's orientation.
        pinObj.SetState_Orientation(TRotationBy90.eRotate0);
        var horizontalPinRectangle = GetBoundingRectanglePinWithSymbol(pinObj);
        var ownerComponent = pinObj.OwnerComponent();
        pinObj.SetState_Orientation(savedPinOrientation);
        var templateLabel = CreateTemplateLabel(pinObj);

        // The name counts when ShowName is set or the owning component reports GetShowHiddenPins.
        // A pin with no owner component relies on ShowName alone.
        if (pinObj.GetState_ShowName() || ownerComponent != null && ownerComponent.GetShowHiddenPins())
        {
            var nameFont = GetPinNameEffectiveFont(pinObj, document);
            var nameLocation = new TLocation()
            {
                X = horizontalPinRectangle.Left,
                Y = pinObj.GetState_Location().Y
            };
            templateLabel.SetState_Text(pinObj.GetState_Name());
            templateLabel.SetState_Location(nameLocation);
            templateLabel.SetState_FontId(nameFont);
            templateLabel.SetState_xSizeySize();
            // The name is placed left of the horizontal rectangle by its margin plus its width,
            // and lowered by its vertical margin plus half its height, then rotated about the pin
            // into its real orientation. Example: Left 1000, margin 50 and width 300 put the label
            // at X 650.
            var xDelta = -(Preferences.Preferences.Instance.Get_PinNameHorizontalMargin() + templateLabel.GetState_XSize());
            var yDelta = -(Preferences.Preferences.Instance.Get_PinNameVerticalMargin() + templateLabel.GetState_YSize() / 2);
            templateLabel.MoveByXY(xDelta, yDelta);
            templateLabel.RotateBy90(pinObj.GetState_Location(), savedPinOrientation);
            TCoordRect nameRectangle;
            if (document != null)
                nameRectangle = templateLabel.GetState_OwnBoundingRectangle();
            else
                nameRectangle = StringSizeCalc.GetStringBounds(templateLabel.GetState_Location(),
                    templateLabel.GetState_DisplayString(), templateLabel.GetState_FontId());
            boundingRectangle = GeometryUtils.EnclosingRectangle(nameRectangle, boundingRectangle);
        }

        // The designator step resets the shared label's text, location, orientation and font, so
        // the name step's moves and rotation don't carry over.
        if (pinObj.GetState_ShowDesignator() || ownerComponent != null && ownerComponent.GetShowHiddenPins())
        {
            var designatorFont = GetPinDesignatorEffectiveFont(pinObj, document);
            boundingRectangle = GeometryUtils.EnclosingRectangle(
                GetPinDesignatorBoundingRectangle(pinObj, savedPinOrientation, document, templateLabel, designatorFont),
                boundingRectangle);
        }

        pinObj.RemoveContainedObject(templateLabel);
        return GeometryUtils.InflateRect(boundingRectangle, 500000);
    }

    /// <summary>
    /// Drawing primitive ids whose own rectangle gets the 200000 inflation in
    /// GetObjectOwnBoundingRectangle.
    /// </summary>
    private static readonly HashSet<TObjectId> DrawingObjectsIds = new HashSet<TObjectId>()
    {
        TObjectId.eEllipticalArc,
        TObjectId.eRectangle,
        TObjectId.eEllipse,
        TObjectId.eHyperlink,
        TObjectId.eImage,
        TObjectId.eRoundRectangle,
        TObjectId.eLine,
        TObjectId.ePolygon,
        TObjectId.eBezier,
        TObjectId.ePie,
        TObjectId.ePolyline
    };

    /// <summary>
    /// A port with override display text needs a span of length × 800000 + 400000 along its axis.
    /// If the current span is shorter, that amount is added on both sides. Example: 3 characters
    /// need 2800000, so a horizontal port 1000000 wide gets Right + 2800000 and Left - 2800000.
    /// </summary>
    private TCoordRect GetPortOwnBoundingRectangle(ISchPort portObj)
    {
        if (!String.IsNullOrEmpty(portObj.GetState_OverrideDisplayString()))
        {
            var rect = portObj.GetState_OwnBoundingRectangle();
            var width = (portObj.GetState_OverrideDisplayString()!.Length * 800000) + 400000;
            if (portObj.IsVertical())
            {
                if (Math.Abs(rect.Top - rect.Bottom) < width)
                {
                    rect.Top += width;
                    rect.Bottom -= width;
                }
            }
            else
            {
                if (Math.Abs(rect.Right - rect.Left) < width)
                {
                    rect.Right += width;
                    rect.Left -= width;
                }
            }
            return rect;
        }
        return portObj.GetState_OwnBoundingRectangle();
    }

    /// <summary>
    /// Joins the thread's rectangle with each visible child's rectangle by taking the minimum of x1
    /// and y1 and the maximum of x2 and y2. Hidden children add nothing, and with no children the
    /// thread's own rectangle is returned.
    /// </summary>
    private TCoordRect GetCommentThreadOwnBoundingRectangle(ICommentThread commentObj)
    {
        var boundingRect = commentObj.GetState_OwnBoundingRectangle();
        var list = commentObj.GetChildList();
        var commentsCount = list.GetCount_ISafeInterfaceList();
        for (var i = 0; i < commentsCount; i++)
        {
            var comment = (ICommentThreadChild)list.Get_ISafeInterfaceList(i);
            if (!comment.GetIsVisible())
                continue;
            var child = comment.GetState_OwnBoundingRectangle();
            boundingRect.x1 = Math.Min(boundingRect.x1, child.x1);
            boundingRect.y1 = Math.Min(boundingRect.y1, child.y1);
            boundingRect.x2 = Math.Max(boundingRect.x2, child.x2);
            boundingRect.y2 = Math.Max(boundingRect.y2, child.y2);
        }
        return boundingRect;
    }
}
