/*
 * Reads the pin, pin-name, pin-number, placed-component, placed-pin and via records of a board
 * file, then turns them into BoardData objects. Each Read pulls fields from ReadState in a fixed
 * order, and every field carries a version range, so the stream stays aligned for the file version
 * being read. CreateObject runs later and resolves the stored 32-bit ids through BuildState, then
 * registers its result under ObjectId. Files from V172 onward reach the owning component or
 * footprint through ParentObj. Older files instead walk a NextObj chain across records of the same
 * type until the owner record is reached.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

/// <summary>
/// Pin record that only reads data; it defines no CreateObject, so other code reads its values
/// through PinNameObj, Text, DeviceObj and FirstProp.
/// </summary>
internal class Pin : BaseObject
{
    public uint PinNameObj { get; private set; }
    public string Text { get; private set; }
    public int DeviceObj { get; private set; }
    public int FirstProp { get; private set; }

    private uint objId1;
    private uint objId2;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        // The order of these calls is the on-disk field order; each call advances the stream, so
        // reordering or dropping one shifts every later field.
        this.objId1 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        this.objId2 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        // These fields exist only from V172 and V174 on; their values are read and dropped so that
        // the following fields stay aligned.
        state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);
        this.PinNameObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        this.Text = state.ReadName(AlgVersion.V163, AlgVersion.V241);
        this.DeviceObj = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        this.FirstProp = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
    }
}

/// <summary>
/// Pin name record. The low byte of its TagData selects a PinType, and PinNumberObj leads, possibly
/// through more PinName records, to a PinNumber.
/// </summary>
internal class PinName : BaseObject
{
    public uint PinNumberObj { get; private set; }

    private string name;
    private uint deviceFileObj;
    private int unknown1;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        this.name = state.ReadName(AlgVersion.V163, AlgVersion.V241);
        this.deviceFileObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);
        this.PinNumberObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        this.unknown1 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // The name is registered under ObjectId before the pin number is built, so the object is
        // already known by its id while CreatePinNumber follows the chain.
        var pinName = state.RegisterObject(this.ObjectId, new BoardData.PinName(name, null, ConvertPinType(TagData)));

        var pinNumber = this.CreatePinNumber(state);

        pinName.Number = pinNumber;

        return pinName;
    }

    /// <summary>
    /// Follows PinNumberObj hops: each PinName record gives the next id, and the walk ends at the
    /// first PinNumber, which is built or reused through GetOrCreateObject; a record that is
    /// neither type fails the cast with InvalidCastException.
    /// </summary>
    private BoardData.PinNumber CreatePinNumber(BuildState state)
    {
        var currObjectId = this.PinNumberObj;

        while (true)
        {
            var curr = state.GetObject<BaseObject>(currObjectId);

            if (curr is PinNumber pinNumber)
                return state.GetOrCreateObject<BoardData.PinNumber>(pinNumber);

            currObjectId = ((PinName) curr).PinNumberObj;
        }
    }

    /// <summary>
    /// Only bits 0–7 count, e.g. tagData 0x0302 gives 2. The value is accepted only if PinType
    /// defines it. Otherwise the exception reports the full tagData and the name, which Read must
    /// already have set.
    /// </summary>
    private PinType ConvertPinType(uint tagData)
    {
        var type = (int) tagData & 0xFF;

        return Enum.IsDefined(typeof(PinType), type)
            ? (PinType) type
            : throw new NotImplementedException($"Unknown pin type {tagData} for PinName `{name}`");
    }
}

/// <summary>
/// Pin number record tied to a component, with a different field layout before V172.
/// </summary>
internal class PinNumber : BaseLinkedParentObject
{
    public uint PinNameObj { get; private set; }

    private string number;
    private uint propObj;
    private uint obj2;

    protected override bool HasParent16 => false;

    public override void Read(ReadState state, uint tagData)
    {
        // From V172 the full linked-parent header comes first, then the number, pin name, property
        // and one more id. Older files read only the object id, then the number, then the next
        // link, so propObj keeps its default 0 there.
        if (state.V172OrAbove)
        {
            base.Read(state, tagData);

            this.number = state.ReadName(AlgVersion.V163, AlgVersion.V241);
            this.PinNameObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            this.propObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            this.obj2 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        }
        else
        {
            this.ReadObjectId(state, tagData);
            this.number = state.ReadName(AlgVersion.V163, AlgVersion.V241);
            this.ReadNext(state);
            this.PinNameObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
            this.obj2 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        }
    }

    public override object CreateObject(BuildState state)
    {
        // V172+ looks up ParentObj through the optional lookup. Older files walk NextObj over
        // PinNumber records until a Component record is reached.
        var component = state.V172OrAbove
            ? state.GetOrCreateObjectOptional<BoardData.Component>(this.ParentObj)
            : state.GetOrCreateObjectByChain<PinNumber, Component, BoardData.Component>(this.NextObj, (rd => rd.NextObj));
        
        // The number is registered before its name is resolved; the name is attached to the
        // registered object afterwards.
        var pinNumber = state.RegisterObject(this.ObjectId, new BoardData.PinNumber(number, component));

        var pinName = state.GetOrCreateObjectOptional<BoardData.PinName>(this.PinNameObj);
        // With no pin name record but a property id, the type comes from properties: VCC_NAME
        // gives Power, GND_NAME gives Ground, NC_NAME gives NC. The checks run in that order, so
        // the first match wins. The PinName created this way has no name and is not registered,
        // and Name stays null if nothing matches.
        if (pinName == null && this.propObj != 0)
        {
            // Get name from property
            if (state.FindPropertyByPropId<PropValues.PropValue68>(this.propObj, this.ObjectId, 49 /*'VCC_NAME'*/) != null)
            {
                pinName = new BoardData.PinName(null, null, PinType.Power);
            }
            else if (state.FindPropertyByPropId<PropValues.PropValue68>(this.propObj, this.ObjectId, 50 /*'GND_NAME'*/) != null)
            {
                pinName = new BoardData.PinName(null, null, PinType.Ground);
            }
            else if (state.FindPropertyByPropId<PropValues.PropValue65>(this.propObj, this.ObjectId, 51 /*'NC_NAME'*/) != null)
            {
                pinName = new BoardData.PinName(null, null, PinType.NC);
            }
        }

        pinNumber.Name = pinName;

        return pinNumber;
    }
}

/// <summary>
/// Placed component record holding location, angle, rotation mode and the ids of its reference
/// designator, drawings, text, graphics, shape and net pins.
/// </summary>
internal class PlacedComponent : BaseLinkedParentObject
{
    private int unknown1;
    private int unknown2;
    private int rotationMode;
    private int angle;
    private BoardData.Point location;
    private uint refIdObj;
    private uint drawObj;
    private uint netPinObj;
    private uint textObj;
    private uint graphObj;
    private uint shapeObj;
    private int unknown3;
    private int obj26Obj;


    protected override bool HasParent16 => false;

    public override void Read(ReadState state, uint tagData)
    {
        /// This structure is Component of the Layout file and RefDes of the Devcb file

        base.Read(state, tagData);

        // For V163–V166 the reference id sits here, and other versions get 0.
        refIdObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V166, 0);
        unknown1 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
        unknown2 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);

        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
        location = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);

        // For V172+ the reference id follows the location. The value read earlier is passed as the
        // fallback, so V163–V166 files keep it.
        refIdObj = state.ReadObjectId(AlgVersion.V172, AlgVersion.V241, refIdObj);    // v17 RefDesObj
        drawObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        netPinObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        textObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        graphObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        shapeObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        obj26Obj = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
    }


    public override object CreateObject(BuildState state)
    {
        // Bit 0 of TagData is the mirror flag; e.g. 0x05 gives mirrored and 0x04 gives not
        // mirrored.
        bool mirror = (this.TagData & 0x1) != 0;

        var refDes = state.GetOrCreateObjectOptional<BoardData.RefDes>(this.refIdObj);
        var drawObj = state.BuildChain<BoardData.DrawObject>(this.drawObj, ObjectId);
        var graphObj = state.BuildChain<BoardData.GraphObject>(this.shapeObj, ObjectId);
        var text = state.BuildChain<BoardData.GraphObject, Dto.Text, BoardData.Text>(this.textObj, ObjectId);
        var shape = state.BuildChain<BoardData.GraphObject>(this.graphObj, ObjectId);
        var placedComponent = state.RegisterObject(
            ObjectId, 
            new BoardData.PlacedComponent(location, angle, mirror, rotationMode, refDes, drawObj, text, shape, graphObj, TagData));
        // Net pins are attached after registration, through the secondary chain starting at
        // netPinObj.
        placedComponent.NetPin = state.BuildSecondaryChain<BoardData.NetPin>(netPinObj, ObjectId);
        // Same owner lookup as PinNumber: V172+ uses ParentObj, and older files walk NextObj over
        // PlacedComponent records to a Footprint record.
        placedComponent.Footprint = state.V172OrAbove
            ? state.GetOrCreateObjectOptional<BoardData.Footprint>(this.ParentObj)
            : state.GetOrCreateObjectByChain<PlacedComponent, Footprint, BoardData.Footprint>(this.NextObj, (rd => rd.NextObj));

        return placedComponent;
    }

}

/// <summary>
/// Placed pin record. CreateObject passes name, location, pad stack and angle, but not
/// rotationMode.
/// </summary>
internal class PlacedPin : BaseObject
{
    private string name;
    private uint obj1;
    private BoardData.Point location;
    private uint padStackObj;
    private int unknown3;
    private int unknown4;
    private int rotationMode;
    private int angle;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        name = state.ReadName(AlgVersion.V163, AlgVersion.V241);
        obj1 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        // V174+ adds a field here, which is read and dropped.
        state.ReadUnknown(AlgVersion.V174, AlgVersion.V241);

        location = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        
        padStackObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        unknown3 = state.ReadUnknown(AlgVersion.V163, AlgVersion.V241);
        unknown4 = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);

        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // The pad stack is fetched with the non-optional GetOrCreateObject, unlike the optional
        // lookups used for components.
        var padStack = state.GetOrCreateObject<BoardData.PadStack>(padStackObj);

        return state.RegisterObject(ObjectId, new BoardData.PlacedPin(name, location, padStack, angle));
    }
}

/// <summary>
/// Placed via record that is also a connection source, exposing its ObjectId and connectionObj
/// through the two accessor methods.
/// </summary>
internal class PlacedVia : BaseLinkedParentObject, IConnectionSource
{
    private uint obj3;
    private uint obj4;
    private uint linkedObj;
    private uint placedComponentObj;
    private BoardData.Point location;
    private uint connectionObj;
    private uint padStackObj;
    private uint obj9;
    private uint obj10;
    private int rotationMode;
    private int angle;
    private BoardData.Point lowerPoint;
    private BoardData.Point upperPoint;

    public uint GetObjectId() => ObjectId;
    public uint GetConnectionObj() => this.connectionObj;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);

        obj3 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        // obj4 and placedComponentObj exist only from V172, so in older files placedComponentObj
        // keeps its default 0.
        obj4 = state.ReadObjectId(AlgVersion.V172, AlgVersion.V241);
        linkedObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        placedComponentObj = state.ReadObjectId(AlgVersion.V172, AlgVersion.V241);
        location = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        connectionObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        padStackObj = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);

        obj9 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        obj10 = state.ReadObjectId(AlgVersion.V163, AlgVersion.V241);
        rotationMode = state.ReadRotationMode(AlgVersion.V163, AlgVersion.V241);
        angle = state.ReadAngle(AlgVersion.V163, AlgVersion.V241);
        lowerPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
        upperPoint = state.ReadPoint(AlgVersion.V163, AlgVersion.V241);
    }

    public override object CreateObject(BuildState state)
    {
        // This method never adds to the list; it is handed to BoardData.PlacedVia as is, and the
        // via is then registered with RegisterConnectionSource.
        var connections = new List<object>();

        var component = state.GetOrCreateObjectOptional<BoardData.PlacedComponent>(placedComponentObj);
        var padStack = state.GetOrCreateObject<BoardData.PadStack>(padStackObj);

        var placedVia = state.RegisterObject(
            ObjectId,
            new BoardData.PlacedVia(location, angle, connections, component, padStack, lowerPoint, upperPoint, this.TagData));
        state.RegisterConnectionSource(this);

        return placedVia;
    }
}
