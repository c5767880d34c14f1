/*
 * Reads a property record: the tag data becomes the property id, and one dword gives the value's
 * length and type code. The type code selects a PropValue subclass, which reads its own payload.
 * PropIds holds named property ids and a debug-name lookup. PropValue is the base that stores type
 * and length and reads one extra field for V172+ files.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;
using Melnotro.Importers.Allegro.FileReader.Reader.Dto.PropValues;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class Property : BaseLinkedParentObject
{
    public override string DebugDisplay => $"{Value?.GetType().Name}.{Id:X4}";
    public uint Id { get; private set; }
    public PropValue Value { get; private set; }

    protected override bool HasParent16 => false;

    public override void Read(ReadState state, uint tagData)
    {
        // The position is taken before base.Read so that the error message points at the start of
        // the record.
        var currentPos = state.Stream.Position;
        
        base.Read(state, tagData);

        Id = tagData;
        var infos = state.ReadDWord(AlgVersion.V163, AlgVersion.V241);

        // The high half of the dword is the payload length and the low half is the type code.
        var propLen = infos.Hi;
        var propType = infos.Lo;

        PropValue value;
        // Several codes share one value class and differ only above the low byte; e.g. 0x0064,
        // 0x0464, 0x1064 and 0x1464 all give PropValue64. Any other code throws and leaves Value
        // unset.
        switch (propType)
        {
            case 0x0064:
            case 0x0464:
            case 0x1064:
            case 0x1464:
                value = new PropValue64();
                break;
            case 0x0065:
            case 0x0465:
                value = new PropValue65();
                break;
            case 0x0066:
            case 0x0466:
                value = new PropValue66();
                break;
            case 0x0067:
            case 0x0467:
                value = new PropValue67();
                break;
            case 0x0068:
            case 0x0268:
            case 0x0468:
                value = new PropValue68();
                break;
            case 0x0069:
                value = new PropValue69();
                break;
            case 0x006a:
            case 0x016a:
            case 0x046a:
            case 0x056a:
                value = new PropValue6A();
                break;
            case 0x006b:
                value = new PropValue6B();
                break;
            case 0x006c:
                value = new PropValue6C();
                break;
            case 0x006d:
                value = new PropValue6D();
                break;
            case 0x006e:
                value = new PropValue6E();
                break;
            case 0x006f:
                value = new PropValue6F();
                break;
            case 0x0070:
                value = new PropValue70();
                break;
            case 0x0071:
                value = new PropValue71();
                break;
            case 0x0072:
                value = new PropValue72();
                break;
            case 0x0073:
                value = new PropValue73();
                break;
            case 0x0074:
                value = new PropValue74();
                break;
            default:
                throw new NotImplementedException($"Unknown property type 0x{propType:X} for object ID 0x{ObjectId:X} at {currentPos,-8:X}");
        }

        // Known ids are logged as "(NAME)". Unknown ids give null, which prints as nothing.
        var name = PropIds.GetName(Id);
        name = name != null ? $"({name})" : null;
        BinaryFileReaderLogger.LogDebug($"{"",-26}  type: 0x{propType,-4:X} - {value.GetType().Name} {name}");

        // Type and length are passed on, and Value is set only after the payload read returns.
        value.Read(state, propType, propLen);
        Value = value;
    }
}

/// <summary>
/// Well-known property ids. Only LibraryPath, PkgDefStepFile and PkgDefStepTransform have debug
/// names, so GetName returns null for the rest.
/// </summary>
internal static class PropIds
{
    public const uint VccName = 49;
    public const uint GndName = 50;
    public const uint NCName = 51;

    public const uint LibraryPath = 77;
    public const uint PkgDefStepFile = 837;
    public const uint PkgDefStepTransform = 838;

    public const uint PackageHeightMin = 271;
    public const uint PackageHeightMax = 272;

    private readonly static Dictionary<uint, string> PropNames = new Dictionary<uint, string>
    {
        { LibraryPath, "LIBRARY_PATH" },
        { PkgDefStepFile, "PKGDEF_STEP_FILE" },
        { PkgDefStepTransform, "PKGDEF_STEP_TRANSFORMATION" },
    };

    public static string GetName(uint id)
    {
        if (!PropNames.TryGetValue(id, out var name))
            return null;

        return name;
    }
}

internal class PropValue
{
    public uint PropType { get; private set; }
    public uint PropLen { get; private set; }
    
    public int Unknown { get; private set; }

    /// <summary>
    /// Stores type and length, then reads one field that exists only in V172+ files.
    /// </summary>
    public virtual void Read(ReadState state, uint propType, uint propLen)
    {
        this.PropType = propType;
        this.PropLen = propLen;

        Unknown = state.ReadUnknown(AlgVersion.V172, AlgVersion.V241);
    }
}
