/*
 * Base for rectangular parts whose pins are entries, adding a width and a height to the canvas
 * object state. The size comes from sch data when that data is attached. UpdateFromSchData
 * refreshes the location, the size and each matching entry from a data-model container. Rotation
 * and mirroring correct Location after the base transform, using the size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public abstract class EntryContainer : PartBase
{
    public new ISchDataRectangularEntryContainer SchData => base.SchData as ISchDataRectangularEntryContainer;

    public int Width { get; set; }

    public int Height { get; set; }

    protected EntryContainer(Layer2Id id)
        : base(id)
    {
    }

    protected EntryContainer(EntryContainer entryContainer)
    : base(entryContainer)
    {
        Width = entryContainer.Width;
        Height = entryContainer.Height;
    }

    public IEnumerable<BasicEntry> GetEntries()
    {
        // Cast checks lazily, so a pin that is not a BasicEntry throws only when enumeration
        // reaches it.
        return GetPins().Cast<BasicEntry>();
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);
        // SchData is read here without a null check, so the data passed in must be a rectangular
        // entry container.
        Width = SchData.GetXSize();
        Height = SchData.GetYSize();
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        if (rotation.OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270))
        {
            // Quarter turns swap width and height before the base rotation, so the corrections
            // below use the rotated size.
            int width = Width;
            Width = Height;
            Height = width;
        }
        base.Rotate(centerPoint, rotation);
        int x = Location.X;
        int y = Location.Y;
        // Example: a 40-wide, 20-high container turned 180 degrees whose rotated location is (100,
        // 50) ends at (60, 70); a 90-degree turn first swaps the size, so it adds the new height
        // of 40 to y.
        switch (rotation)
        {
            case TRotationBy90.eRotate90:
                y += Height;
                break;
            case TRotationBy90.eRotate180:
                x -= Width;
                y += Height;
                break;
            case TRotationBy90.eRotate270:
                x -= Width;
                break;
        }
        Location = new Point(x, y);
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        // Example: a mirrored X of 100 with Width 30 becomes 70.
        Location = new Point(Location.X - Width, Location.Y);
    }

    public virtual void UpdateFromSchData(ISchDataRectangularEntryContainer entryContainer)
    {
        Dictionary<string, ISchDataBasicEntry> schDataEntries = new Dictionary<string, ISchDataBasicEntry>(StringComparer.InvariantCultureIgnoreCase);
        // Entries are indexed by unique id without regard to case; Add throws if two first-level
        // entries share an id, and the stored value is null when an item is not a SchBasicEntry.
        foreach (IBasicEntry item in SchIterator.GetObjects<IBasicEntry>(entryContainer, TLookupDepth.eLookupFirstLevel, RtSchematicExt.EntryObjectsSet))
        {
            schDataEntries.Add(item.GetState_UniqueId(), (item as SchBasicEntry)?.GetSchDataContainer() as ISchDataBasicEntry);
        }
        Location = entryContainer.GetLocation().ToPoint();
        Width = entryContainer.GetXSize();
        Height = entryContainer.GetYSize();
        foreach (BasicEntry entry in GetEntries())
        {
            // Local entries with no counterpart keep their state, and data entries with no local
            // entry are ignored.
            if (schDataEntries.TryGetValue(entry.GetUniqueId(), out var value))
            {
                entry.UpdateFromSchData(value);
            }
        }
    }
}
