namespace RT_Library
{
   // --------------------------------------------------------
   // ************* Types used for library access ************************

      /// <summary>
      /// Used to obtain the primary type of the library source.
      /// </summary>
      public enum TLibrarySource : byte
      {
         /// <summary>
         /// A zero-initialised TLibrarySource field reads as eLibSrc_Undefined.
         /// </summary>
         eLibSrc_Undefined = 0,
         eLibSrc_File   = 1,
         eLibSrc_Vault  = 2,
      };
      
/// <summary>
/// Bounds cover all three sources, including eLibSrc_Undefined at 0, so iterating First to Last
/// also yields the undefined value.
/// </summary>
public static class TLibrarySourceConsts
{
   public const TLibrarySource First = TLibrarySource.eLibSrc_Undefined;
   public const TLibrarySource Last = TLibrarySource.eLibSrc_Vault;
}
      
      /// <summary>
      /// Used by functions that lookup component. This marks the identifier string IDL_Identifier to be of a specific type.
      /// File-based libraries will work with eLibIdentifierKind_Any, eLibIdentifierKind_NameNoType, and eLibIdentifierKind_NameWithType.
      /// Database and synchronized libraries will work with eLibIdentifierKind_NameNoType and eLibIdentifierKind_NameWithType.
      /// </summary>      
      public enum TLibIdentifierKind : byte
      {
         /// <summary>
         /// This library identifier kind denotes any kind of library registered with the compiler
         /// </summary>
         eLibIdentifierKind_Any = 0,
         /// <summary>
         /// This library identifier kind denotes file library without file name extension
         /// </summary>
         eLibIdentifierKind_NameNoType = 1,
         /// <summary>
         /// This library identifier kind denotes library identified as name.extension
         /// </summary>
         eLibIdentifierKind_NameWithType = 2,
         /// <summary>
         /// This library identifier kind denotes library identified by its full path (app, common data or user document folders)
         /// </summary>
         eLibIdentifierKind_FullPath = 3,
         /// <summary>
         /// This library identifier kind denotes components located in vault
         /// </summary>
         eLibIdentifierKind_VaultName = 4,
         eLibIdentifierKind_RelPath = 5,
         eLibIdentifierKind_ProjectRelPath = 6,
         eLibIdentifierKind_HasNoLibIdentifier = 7,
         /// <summary>
         /// This library identifier kind denotes a component found by its name
         /// </summary>
         eLibIdentifierKind_ByName = 8,
         eIdentifierByGUID = 9,
         eLIBID_VaultRevision = 10,
         eIdentifierKindRevisionGUID = 11,
         eLibIdentifierKind_Anonymous = 12,
         cLibIdentifierKindManaged = 13,
         cLibIdentifierKindInstalledLibrary = 14,
         SchLib = 15,
         ikIntegrated = 16,
         // The variant manager's (156) names of the same kinds, and the kinds it names that have
         // none of the same meaning here (a database table, the project's alternate library).
         eUnknown = eLibIdentifierKind_Any,
         eSimple = eLibIdentifierKind_NameNoType,
         eManaged = cLibIdentifierKindManaged,
         eDBTable = 17,
         eAlternate = 18
      };
      
/// <summary>
/// First and Last span 0 through 16 with no gaps, so a byte from an outside source is a declared
/// kind only if it lies in this range.
/// </summary>
public static class TLibIdentifierKindConsts
{
   public const TLibIdentifierKind First = TLibIdentifierKind.eLibIdentifierKind_Any;
   public const TLibIdentifierKind Last = TLibIdentifierKind.eAlternate;
}      
   // ************* Types used for library access ************************
   // --------------------------------------------------------

}
