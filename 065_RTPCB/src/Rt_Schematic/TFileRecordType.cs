namespace Rt_Schematic;

/// <summary>
///     Provides the list of save and open file record keys which are available to the EDP SchematicServices.
///     Used as parameters to Document.GetDocumentProperty()
/// </summary>
public enum TFileRecordType : int
{
    eFR_SavePrimDefaultFile = 0,

    eFR_OpenPrimDefaultFile = 1

}

/// <summary>
/// Only two keys, 0 and 1; First and Last bound the whole set.
/// </summary>
public static class TFileRecordTypeConsts
{
    public const TFileRecordType First = TFileRecordType.eFR_SavePrimDefaultFile;

    public const TFileRecordType Last = TFileRecordType.eFR_OpenPrimDefaultFile;

}
