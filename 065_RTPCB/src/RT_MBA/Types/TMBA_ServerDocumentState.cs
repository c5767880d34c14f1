/*
 * Two byte enums, each with First and Last bounds. The state enum has a single member, so its
 * First and Last are both MSDS_Compare. The five results are numbered implicitly from MSDR_None at
 * 0 to MSDR_Denied at 4.
 */
namespace RT_MBA.Types;

public enum TMBA_ServerDocumentStates : byte {
    MSDS_Compare
};
public static class TMBA_ServerDocumentStatesConsts {
    public const TMBA_ServerDocumentStates First = TMBA_ServerDocumentStates.MSDS_Compare;
    public const TMBA_ServerDocumentStates Last = TMBA_ServerDocumentStates.MSDS_Compare;
};

public enum TMBA_ServerDocumentStateResult:byte {
    MSDR_None,    
    MSDR_Yes,
    MSDR_No,
    MSDR_Allowed,
    MSDR_Denied
};
public static class TMBA_ServerDocumentStateResultConsts{
    public const TMBA_ServerDocumentStateResult First = TMBA_ServerDocumentStateResult.MSDR_None;
    public const TMBA_ServerDocumentStateResult Last = TMBA_ServerDocumentStateResult.MSDR_Denied;
};
