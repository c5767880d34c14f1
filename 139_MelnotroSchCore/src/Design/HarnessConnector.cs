/*
 * A harness connector: an entry container whose pins are harness entries plus one output object
 * that it owns, with a harness type that serves as its name. The output comes first in both the
 * pin and the object enumerations, and a lookup by id checks it before the base lookup. A label
 * built from the sch data's connector type is the connector's only field object. The copy
 * constructor clones the output and each entry but shares the label.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using RT_SchDataModel;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public class HarnessConnector : EntryContainer, IHasHarnessType, IFieldObjectsContainer
{
    private readonly string harnessType;

    private readonly HarnessConnectorOutput harnessConnectorOutput;

    private Label harnessTypeLabel;

    public new ISchDataHarnessConnector SchData => base.SchData as ISchDataHarnessConnector;

    public HarnessConnector(Layer2Id id, string harnessType, HarnessConnectorOutput harnessConnectorOutput)
        : base(id)
    {
        this.harnessType = harnessType;
        this.harnessConnectorOutput = harnessConnectorOutput;
        // Setting the owner lets the output walk up through this connector to reach its schematic.
        harnessConnectorOutput.SetOwner(this);
    }

    public HarnessConnector(Layer2Id id, string harnessType, HarnessConnectorOutput harnessConnectorOutput, List<HarnessEntry> harnessEntries)
        : base(id)
    {
        this.harnessType = harnessType;
        this.harnessConnectorOutput = harnessConnectorOutput;
        harnessConnectorOutput.SetOwner(this);
        // Entries become pins here; the other constructor leaves them to be added later through
        // AddHarnessEntry.
        foreach (HarnessEntry harnessEntry in harnessEntries)
        {
            AddPinBase(harnessEntry);
        }
    }

    public HarnessConnector(HarnessConnector harnessConnector)
        : base(harnessConnector)
    {
        harnessType = harnessConnector.harnessType;
        harnessConnectorOutput = new HarnessConnectorOutput(harnessConnector.harnessConnectorOutput);
        harnessConnectorOutput.SetOwner(this);
        // The label instance is shared with the source rather than copied.
        harnessTypeLabel = harnessConnector.harnessTypeLabel;
        foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
        {
            AddPinBase(new HarnessEntry(harnessEntry));
        }
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);
        if (SchData != null)
        {
            harnessTypeLabel = DataModelUtils.CreateLabel(SchData.GetConnectorType());
        }
    }

    public string GetHarnessType()
    {
        return harnessType;
    }

    public HarnessConnectorOutput GetHarnessConnectorOutput()
    {
        return harnessConnectorOutput;
    }

    public override IEnumerable<PinBase> GetPinsBase(bool ignoreHidden = false)
    {
        // The output is prepended, and ignoreHidden is passed only to the base call, so the output
        // is always included.
        return new HarnessConnectorOutput[1] { harnessConnectorOutput }.Concat(base.GetPinsBase(ignoreHidden));
    }

    public IEnumerable<HarnessEntry> GetHarnessEntries()
    {
        // base.GetPinsBase leaves out the output, so each item is expected to be a HarnessEntry;
        // the cast throws for any other pin.
        foreach (PinBase item in base.GetPinsBase())
        {
            yield return (HarnessEntry)(object)item;
        }
    }

    public override CoreObject GetObject(Layer2Id id)
    {
        if (!(id == harnessConnectorOutput.Id))
        {
            return base.GetObject(id);
        }
        return harnessConnectorOutput;
    }

    public override IEnumerable<CoreObject> GetObjects()
    {
        return new HarnessConnectorOutput[1] { harnessConnectorOutput }.Concat(base.GetPinsBase());
    }

    public void AddHarnessEntry(HarnessEntry harnessEntry)
    {
        AddPinBase(harnessEntry);
    }

    public void RemoveHarnessEntry(Layer2Id harnessEntryId)
    {
        RemovePinBase(harnessEntryId);
    }

    public override string GetName()
    {
        return harnessType;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }

    public ICanvasObject GetFieldObject(Layer2Id id)
    {
        // The label exists only after SetSchData has run with data present; until then the field
        // is null and this comparison throws.
        if (!(id == harnessTypeLabel.Id))
        {
            return null;
        }
        return harnessTypeLabel;
    }

    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        // Yields the label even while it is still null, since no check is made.
        yield return harnessTypeLabel;
    }
}
