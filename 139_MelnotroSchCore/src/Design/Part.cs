/*
 * A placed component built from component schematic data and a pin list. The constructor attaches
 * the data first, which fills the parameters and the comment and designator fields. It then copies
 * the designator, current sub-part id, display mode, footprint name and kind, and works out which
 * sub-parts are implemented. The part tracks blanket ids without duplicates and exposes comment,
 * designator and parameters as field objects that can be looked up by id.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Core.Design;


public class Part : PartBase, IParameterContainer, IFieldObjectsContainer, IHasDesignator
{
    /// <summary>
    /// A shared empty set used by every single-part Part. It must never be modified, because all of
    /// them point to it.
    /// </summary>
    private static readonly SortedSet<int> EmptyImplementedSubParts = new SortedSet<int>();
    public new ISchDataComponent SchData => base.SchData as ISchDataComponent;
    
    private Parameter designatorParameter;
    private Parameter commentParameter;
    private SortedSet<int> implementedSubParts;
    
    public IReadOnlyList<Parameter> Parameters { get; private set; }
    
    public string Designator { get; private set; }
    public int CurrentPartId { get; private set; }
    public byte DisplayMode { get; private set; }
    public string CurrentFootprintName { get; private set; }
   
    public string DesignItemId { get; }
    public TComponentKind ComponentKind { get; }
    public int SubPartsCount { get; }
    public int ImplementedSubPartsCount { get; private set; }
    public IEnumerable<int> ImplementedSubParts => implementedSubParts;

    public string EsdKeyComponentId { get; }
    public string UniqueIdInReuseBlock { get; }
    
    private List<Layer2Id> blanketsIds = new List<Layer2Id>();


    public Part(Layer2Id id, ISchDataComponent schData, List<Pin> pins) : base(id)
    {
        // Must run before DefineImplementedSubPartsCount, which reads SchData's objects, and
        // before any field-object lookup, which relies on the comment and designator parameters.
        SetSchData(schData);

        foreach (Pin pin in pins)
        {
            AddPartPin(pin);
        }

        Designator               = schData.GetDesignator().GetText() ?? string.Empty;
        CurrentPartId            = schData.GetCurrentPartID();
        DisplayMode              = schData.GetDisplayMode();
        CurrentFootprintName     = schData.GetCurrentImplementation("PCBLIB")?.GetModelName() ?? string.Empty;
        DesignItemId             = schData.GetDesignItemId() ?? string.Empty;
        ComponentKind            = schData.GetComponentKind();
        // SubPartsCount is one less than the data's part count. For example, a count of 3 gives 2,
        // which IsMultiPart treats as multi-part, while 2 gives 1, which is single-part.
        SubPartsCount            = schData.GetPartCount() - 1;
        // Depends on SubPartsCount and DisplayMode already being set above, because both feed the
        // sub-part filter.
        DefineImplementedSubPartsCount();
        EsdKeyComponentId        = schData.KeyComponentUniqueId;
        UniqueIdInReuseBlock     = schData.GetUniqueIdInReuseBlock();
        // Only a part inside a reuse block gets a ReuseBlockId here; otherwise the value is left
        // as the base class set it.
        if (schData.GetOwnerContainer() is ISchDataSchematicBlock reuseBlockData)
        {
            ReuseBlockId = new Layer2Id(reuseBlockData.GetUniqueId());
        }
    }


    public Part(Part part) : base(part)
    {
        foreach (Pin pin in part.GetPins(false))
        {
            // Each pin is copied into a new object of the same kind, so hidden pins stay hidden
            // and no pin object is shared with the source part.
            AddPartPin(pin is HiddenPin hiddenPin ? new HiddenPin(hiddenPin) : new Pin(pin));
        }

        // Parameters, and the comment and designator parameters below, are shared references with
        // the source, not copies.
        Parameters                   = part.Parameters;
        Designator                   = part.Designator;
        CurrentPartId                = part.CurrentPartId;
        DisplayMode        = part.DisplayMode;
        CurrentFootprintName         = part.CurrentFootprintName;
        DesignItemId                  = part.DesignItemId;
        ComponentKind                = part.ComponentKind;
        SubPartsCount                = part.SubPartsCount;
        // IsMultiPart reads SubPartsCount, so this must follow that assignment. Multi-part copies
        // get their own sorted set, and single-part copies reuse the shared empty set.
        implementedSubParts          = IsMultiPart() ? new SortedSet<int>(part.implementedSubParts) : EmptyImplementedSubParts;
        ImplementedSubPartsCount     = part.ImplementedSubPartsCount;
        EsdKeyComponentId            = part.EsdKeyComponentId;
        UniqueIdInReuseBlock         = part.UniqueIdInReuseBlock;
        blanketsIds.AddRange(part.blanketsIds);
        designatorParameter          = part.designatorParameter;
        commentParameter             = part.commentParameter;
    }

    
    public override string GetName()
    {
        return DesignItemId;
    }


    public bool IsMultiPart()
    {
        // True only for two or more sub-parts; a SubPartsCount of 1 or 0 means a single part.
        return SubPartsCount > 1;
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }


    public IEnumerable<Pin> GetPins(bool ignoreHidden = false)
    {
        foreach (PinBase pin in GetPinsBase(ignoreHidden))
        {
            yield return (Pin) pin;
        }
    }


    public void AddPartPin(Pin pin)
    {
        AddPinBase(pin);
    }


    public void RemovePartPin(Layer2Id pinId)
    {
        RemovePinBase(pinId);
    }


    public void SetDesignator(string designator)
    {
        Designator = designator;
    }

    public void SetCurrentPartId(int currentPartId)
    {
        CurrentPartId = currentPartId;
    }

    public void SetDisplayMode(byte displayMode)
    {
        DisplayMode = displayMode;
    }

    public void SetCurrentFootprintName(string currentFootprintName)
    {
        CurrentFootprintName = currentFootprintName;
    }


    public IReadOnlyList<Layer2Id> GetBlanketsIds()
    {
        return blanketsIds;
    }


    public void ConnectBlanket(Layer2Id blanketId)
    {
        if (!blanketsIds.Contains(blanketId))
        {
            blanketsIds.Add(blanketId);
        }
    }


    public bool DisconnectBlanket(Layer2Id blanketId)
    {
        return blanketsIds.Remove(blanketId);
    }


    public List<Layer2Id> DisconnectBlankets()
    {
        // Hands the existing list to the caller and starts a fresh one, so this part never changes
        // the returned list later.
        List<Layer2Id> result = blanketsIds;
        blanketsIds = new List<Layer2Id>();
        return result;
    }


    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        // Only component data fills these; other data leaves Parameters and the comment and
        // designator parameters unchanged.
        if (SchData != null)
        {
            Orientation = SchData.GetOrientation();
            IsMirrored  = SchData.GetIsMirrored();
            Parameters = DataModelUtils.CollectParameters(SchData).ToList();
            commentParameter = DataModelUtils.CreateParameter(SchData.GetComment(), null, null, null);
            designatorParameter = DataModelUtils.CreateParameter(SchData.GetDesignator(), null, null, null);
        }
    }

    public Parameter GetComment()
    {
        return commentParameter;
    }

    public ICanvasObject GetFieldObject(Layer2Id id)
    {
        // Comment and designator are checked before the general list, so an id that matches either
        // is returned from its own field.
        if (id == commentParameter.Id)
        {
            return commentParameter;
        }

        if (id == designatorParameter.Id)
        {
            return designatorParameter;
        }

        return Parameters?.FirstOrDefault(p => p.Id == id);
    }


    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        if (Parameters != null)
        {
            // Comment and designator always come first, followed by the collected parameters when
            // there are any.
            return new[] {commentParameter, designatorParameter}.Concat(Parameters);
        }

        return new[] {commentParameter, designatorParameter};
    }


    private void DefineImplementedSubPartsCount()
    {
        // A single-part component counts its SubPartsCount as implemented and has an empty set of
        // ids.
        if (!IsMultiPart())
        {
            implementedSubParts      = EmptyImplementedSubParts;
            ImplementedSubPartsCount = SubPartsCount;
        }
        else
        {
            // Groups the data's graphical objects by owner sub-part id and collects each object's
            // display mode. A sub-part counts as implemented when its id is not special and at
            // least one of its objects is drawn in the current DisplayMode. For example, with
            // DisplayMode 0, objects on sub-parts 1 and 2 in mode 0 and on sub-part 3 only in mode
            // 1 give {1, 2} and a count of 2.
            implementedSubParts = new SortedSet<int>(SchData
                                                    .GetObjects<ISchDataGraphicalObject>()
                                                    .GroupBy(d => d.GetOwnerPartId(), d => d.GetOwnerPartDisplayMode())
                                                    .Where(d => !MultiPartUtils.IsSpecialSubPartId(d.Key) && 
                                                                d.Any(x => x == DisplayMode))
                                                    .Select(d => d.Key));
            ImplementedSubPartsCount = implementedSubParts.Count;
        }
    }
}
