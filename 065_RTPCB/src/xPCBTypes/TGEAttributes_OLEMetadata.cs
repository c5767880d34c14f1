/*
 * Defines six byte-sized attributes for OLE metadata, numbered 0 through 5: four corner locations,
 * a viewport move and a rotation, plus their inclusive bounds.
 */
namespace xPCBTypes;

public enum TGEAttributes_OLEMetadata : byte
{
    eOLEMetadataBLLocation = 0x0,
    eOLEMetadataBRLocation = 0x1,
    eOLEMetadataTLLocation = 0x2,
    eOLEMetadataTRLocation = 0x3,
    eOLEMetadataViewportMove = 0x4,
    eOLEMetadataRotation = 0x5
}

/// <summary>
/// The range runs from 0 (eOLEMetadataBLLocation) to 5 (eOLEMetadataRotation), so a loop from First
/// to Last visits all 6 values.
/// </summary>
public static class TGEAttributes_OLEMetadataConsts
{
    public const TGEAttributes_OLEMetadata First = TGEAttributes_OLEMetadata.eOLEMetadataBLLocation;
    public const TGEAttributes_OLEMetadata Last = TGEAttributes_OLEMetadata.eOLEMetadataRotation;
}
