/*
 * Rectangle-shaped container whose entries sit on its four sides, each placed by a side and a
 * distance along that side. Size and line width live in the shared data object, while the solid,
 * transparent and line-style settings are plain fields here. Sizing, mirroring and entry listing
 * all walk the first-level entries through SchIterator, and mirroring ends by re-offsetting
 * parameters through the base group. The location is the top-left corner and Y grows upward, so
 * the bottom edge is Y minus YSize.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

/// <summary>
/// A rectangular group of objects to be placed on a schematic.
/// </summary>
public abstract class SchRectangularEntryContainer : SchRectangularGroup, IRectangularEntryContainer
{
    private SchDataRectangularEntryContainer DataObject { get; }

    public SchRectangularEntryContainer(SchDataRectangularEntryContainer dataObject) : base(dataObject)
    {
        // A null argument falls back to the data object held by the base container, cast to this
        // type; an object of another type leaves DataObject null.
        DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataRectangularEntryContainer;
    }

    public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        base.SetState_Default(unit, isNewObject, byDataObject);

        SetOwnerContainerForFieldObjects();
    }

    protected override bool SetFromParameters(Dictionary<string, string> parameters)
    {
        // The non-short-circuit | processes every key even after an earlier one returned true; the
        // result is true if any call returned true.
        return base.SetFromParameters(parameters)
               | ParameterUtils.Process(parameters, "XSize", v => SetState_XSize(v))
               | ParameterUtils.Process(parameters, "YSize", v => SetState_YSize(v))
               | ParameterUtils.Process(parameters, "LineWidth", (int v) => DataObject.SetLineWidth((TSize)v))
               | ParameterUtils.Process(parameters, "AreaColor", v => SetState_AreaColor(v));
    }

    /// <summary>
    /// Adjusts the size of this object to enclose all <see cref="SheetEntry">sheet entries</see> inside.
    /// </summary>
    public virtual void AdjustSizeToEncloseAllSheetEntries([MarshalAs(UnmanagedType.Interface)] ISchDocument schDocument)
    {
        if (schDocument == null)
        {
            return;
        }

        // Max values start at -1 and min values at 0, so the mins can only go negative, and an
        // entry at distance 0 still raises its max.
        var maxRight = -1;
        var maxBottom = -1;
        var minTop = 0;
        var minLeft = 0;

        foreach (var entry in SchIterator.GetObjects<IBasicEntry>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.EntryObjectsSet))
        {
            var distanceFromTop = entry.GetState_DistanceFromTop();
            var side = entry.GetState_Side();

            switch (side)
            {
                // Left and right entries measure their distance vertically, so they set the height
                // bounds; top and bottom entries measure horizontally and set the width bounds.
                case TLeftRightSide.eLeftSide or TLeftRightSide.eRightSide:
                {
                    if (distanceFromTop > maxBottom)
                    {
                        maxBottom = distanceFromTop;
                    }
                    else if (distanceFromTop < minLeft)
                    {
                        minLeft = distanceFromTop;
                    }
                }
                    break;
                case TLeftRightSide.eTopSide or TLeftRightSide.eBottomSide:
                {
                    if (distanceFromTop > maxRight)
                    {
                        maxRight = distanceFromTop;
                    }
                    else if (distanceFromTop < minTop)
                    {
                        minTop = distanceFromTop;
                    }
                }
                    break;
            }
        }

        // The border gap is added only when the document has a snap grid; with the default gap of
        // zero this step changes nothing.
        if (schDocument.GetState_SnapGridSize() != 0)
        {
            maxRight += GetState_MinBorderGap();
            maxBottom += GetState_MinBorderGap();

            if (minTop < 0)
            {
                minTop -= GetState_MinBorderGap();
            }

            if (minLeft < 0)
            {
                minLeft -= GetState_MinBorderGap();
            }
        }

        foreach (var entry in SchIterator.GetObjects<IBasicEntry>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.EntryObjectsSet))
        {
            var side = entry.GetState_Side();

            switch (side)
            {
                case TLeftRightSide.eLeftSide or TLeftRightSide.eRightSide:
                {
                    // With the min at or below zero, subtracting it shifts every entry so the one
                    // furthest out lands at distance 0.
                    entry.SetState_DistanceFromTop(entry.GetState_DistanceFromTop() - minLeft);
                }
                    break;
                case TLeftRightSide.eTopSide or TLeftRightSide.eBottomSide:
                {
                    entry.SetState_DistanceFromTop(entry.GetState_DistanceFromTop() - minTop);
                }
                    break;
            }
        }

        // Moving the container by the same amounts keeps entries in place on the sheet: minTop
        // moves it left, -minLeft moves it up, and the sizes grow to match.
        MoveByXY(minTop, -minLeft);

        SetState_XSize(GetState_XSize() - minTop);
        SetState_YSize(GetState_YSize() - minLeft);

        // Worked case, left entries at -20 and 50, YSize 40, no gap: minLeft = -20, maxBottom =
        // 50, entries become 0 and 70, the box moves up 20, YSize becomes 60, then 70 because 50 -
        // (-20) > 60.
        if (maxRight - minTop > GetState_XSize())
        {
            SetState_XSize(maxRight - minTop);
        }

        if (maxBottom - minLeft > GetState_YSize())
        {
            SetState_YSize(maxBottom - minLeft);
        }

        SetState_xSizeySize();
    }

    /// <summary>
    /// Returns all sheet entries placed inside this rectangular container in a graceful manner.
    /// </summary>
    public virtual void GetState_AllSheetEntrys(RT_SafeInterfaceList.ISafeInterfaceList list)
    {
        // Only direct children in the entry set are listed, appended in iteration order.
        foreach (var objItem in SchIterator.GetObjects<IBasicEntry>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.EntryObjectsSet))
        {
            list.Add_ISafeInterfaceList(objItem);
        }
    }

    /// <summary>
    /// Returns all sheet entries placed inside this rectangular container.
    /// </summary>
    protected List<ISchSheetEntry> GetState_AllSheetEntrys2()
    {
        // Same iteration as above, collected into a new typed list for derived classes.
        return SchIterator.GetObjects<ISchSheetEntry>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.EntryObjectsSet).ToList();
    }

    public virtual TSize GetState_LineWidth()
    {
        return DataObject.GetLineWidth();
    }

    public virtual int GetState_MinBorderGap()
    {
        // Zero by default; virtual so a derived type can keep entries away from the border when
        // AdjustSizeToEncloseAllSheetEntries grows the box.
        return 0;
    }

    public virtual void SetState_LineWidth(TSize value)
    {
        DataObject.SetLineWidth(value);
    }

    public virtual void ToggleIOType()
    {
    }

    public override void Mirror(TLocation axisLocation)
    {
        // Mirroring the top-left corner yields the new right edge, so XSize is subtracted to get
        // the new top-left.
        var newLocation = GeometryUtils.MirrorCoords(axisLocation, GetState_Location());

        newLocation.X -= GetState_XSize();
        SetState_Location(newLocation);

        // Entries are gathered into a list first and changed afterwards.
        var list = new SafeInterfaceList(null);

        GetState_AllSheetEntrys(list);

        foreach (var item in SafeInterfaceList.GetItems<IBasicEntry>(list))
        {
            // Left and right entries swap sides; top and bottom entries keep their side, but their
            // distance along X is flipped, e.g. XSize 100 and distance 30 give 70.
            switch (item.GetState_Side())
            {
                case TLeftRightSide.eLeftSide:
                    item.SetState_Side(TLeftRightSide.eRightSide);
                    break;
                case TLeftRightSide.eRightSide:
                    item.SetState_Side(TLeftRightSide.eLeftSide);
                    break;
                case TLeftRightSide.eTopSide:
                case TLeftRightSide.eBottomSide:
                    item.SetState_DistanceFromTop(GetState_XSize() - item.GetState_DistanceFromTop());
                    break;
            }

            // Recomputes the entry's position from its updated side and distance, relative to this
            // container.
            item.SetLocationFromSideAndDistanceFromTop(this);
        }

        // Only texts with autoposition turned off are mirrored here.
        foreach (var complexText in SchIterator.GetObjects<IComplexText>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
        {
            if (!complexText.GetState_Autoposition())
            {
                complexText.Mirror(axisLocation);
            }
        }

        // Parameters are re-offset as a whole instead of being mirrored one by one.
        OffsetParameters_Default();
    }

    #region The rectangle of the container

    /// <summary>
    /// Held on this object, not on the data object; isSolid starts true and the others start at
    /// their defaults.
    /// </summary>
    private bool isSolid = true;
    private bool transparent;
    private TLineStyle lineStyle;

    /// <summary>
    /// The bottom-right corner; the location is the top-left one.
    /// </summary>
    public TLocation GetState_Corner()
    {
        var location = GetState_Location();
        // The corner lies right of and below the location, e.g. location (10, 80) with sizes 30
        // and 20 gives (40, 60).
        return new TLocation { X = location.X + GetState_XSize(), Y = location.Y - GetState_YSize() };
    }

    public void SetState_Corner(TLocation corner)
    {
        var location = GetState_Location();
        // The corner is not checked, so a corner left of or above the location yields a negative
        // size.
        SetState_XSize(corner.X - location.X);
        SetState_YSize(location.Y - corner.Y);
    }

    public bool GetState_IsSolid() => isSolid;
    public void SetState_IsSolid(bool value) => isSolid = value;
    public bool GetState_Transparent() => transparent;
    public void SetState_Transparent(bool value) => transparent = value;
    public TLineStyle GetState_LineStyle() => lineStyle;
    public void SetState_LineStyle(TLineStyle value) => lineStyle = value;

    /// <summary>
    /// The two corners span the new rectangle; its top-left one becomes the location.
    /// </summary>
    public void SetState_SizeChanged(TLocation newLocation, TLocation secondCorner, TSizeChangeDirection sizeChangeDirection)
    {
        // Either corner may come first: X takes the smaller value and Y the larger, since the top
        // has the larger Y; (40, 20) and (10, 60) give location (10, 60), XSize 30, YSize 40. The
        // direction argument does not affect the result.
        MoveToXY(Math.Min(newLocation.X, secondCorner.X), Math.Max(newLocation.Y, secondCorner.Y));
        SetState_XSize(Math.Abs(newLocation.X - secondCorner.X));
        SetState_YSize(Math.Abs(newLocation.Y - secondCorner.Y));
    }

    /// <summary>
    /// Gives the same result as SetState_SizeChanged.
    /// </summary>
    public void SetState_IppSizeChanged(TLocation newLocation, TLocation secondCorner, TSizeChangeDirection sizeChangeDirection)
        => SetState_SizeChanged(newLocation, secondCorner, sizeChangeDirection);

    #endregion
}
