/*
 * Two field kinds, key (0) and normal (1), with bounding constants.
 */
namespace RT_Workspace;

public enum TFieldKeyType
{
    eFieldType_Key = 0,
    eFieldType_Normal = 1
}

public static class TFieldKeyTypeConsts
{
    public const TFieldKeyType First = TFieldKeyType.eFieldType_Key;
    public const TFieldKeyType Last = TFieldKeyType.eFieldType_Normal;
}
