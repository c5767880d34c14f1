/*
 * Reads a component record: a next-component id, two names, and further object ids. It then builds
 * a BoardData.Component from the device type, the package symbol name and a step file looked up
 * through the property id.
 */
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Component : BaseObject
{
    private uint nextComponent;

    private string deviceType;

    private string packageSymbolName;

    private uint refId;

    private uint device;

    private uint obj8;

    private uint propObj;

    public override void Read(ReadState state, uint tagData)
    {
        base.Read(state, tagData);
        nextComponent = state.ReadObjectId();
        deviceType = state.ReadName();
        packageSymbolName = state.ReadName();
        refId = state.ReadObjectId();
        device = state.ReadObjectId();
        obj8 = state.ReadObjectId();
        propObj = state.ReadObjectId();
        // The record ends with a value read through the overload that takes AlgVersion.V172; that
        // value is discarded.
        state.ReadUnknown(AlgVersion.V172);
    }

    public override object CreateObject(BuildState state)
    {
        BoardData.StepFile step = GetStepFile(state);
        return state.RegisterObject(ObjectId, new BoardData.Component(deviceType, packageSymbolName, step));
    }

    /// <summary>
    /// Looks up the step file using propObj and this component's id, and logs the result. When no
    /// step file is found, the logged name is empty.
    /// </summary>
    public BoardData.StepFile GetStepFile(BuildState state)
    {
        BoardData.StepFile step = state.GetStepFile(propObj, ObjectId);
        BinaryFileReaderLogger.LogDebug($"ID/CMP/STEP: {ObjectId,8} {deviceType,-30} - {step?.Name}");
        return step;
    }
}
