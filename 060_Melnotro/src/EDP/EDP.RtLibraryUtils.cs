using System;
using DXP;
using System.Collections.Concurrent;
using System.IO;
using RT_Library;

//Delphi IInterface to C# IRefcountIUnknown (MIDL_INTERFACE("00000000-0000-0000-C000-000000000046"))
using IInterface = DXP.IRefcountIUnknown;

//Delphi String to C# string
using String = System.String;

//Delphi Double to C# double
using Double = System.Double;

namespace EDP
{
  public static class RtLibraryUtils
  {
    public static bool IsDBLibrary(string aLibraryPath)
    {
      // The extension test comes first, so the document-kind lookup runs only when it fails.
      bool result = StringUtils.SameText(Path.GetExtension(aLibraryPath), ".SVNDbLib");
      if (!result)
      {
        String lDocumentKind =
          DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(aLibraryPath);
        result = StringUtils.SameText(lDocumentKind, "DATABASELIB") ||
          StringUtils.SameText(lDocumentKind, "SVNDATABASELIB");
      }

      return result;
    }

    public static RT_Library.TLibIdentifierKind
      GetLibIdentifierKindFromIdentifier(string aIdentifier)
    {
      // Only text before the first slash counts; a leading slash leaves it empty, giving Name.
      int pos = aIdentifier.IndexOf("/");
      if (pos >= 0)
      {
        aIdentifier = aIdentifier.Substring(0, pos);
      }

      if (string.IsNullOrEmpty(aIdentifier))
      {
        return TLibIdentifierKind.eLibIdentifierKind_NameNoType; // dummy
      }

      // A rooted identifier is reported as FullPath without consulting the document kind.
      if (!string.IsNullOrEmpty(Path.GetPathRoot(aIdentifier)))
      {
        return TLibIdentifierKind.eLibIdentifierKind_FullPath;
      }

      // A document kind beginning with UNKNOWN, ignoring case, gives NameNoType; any other
      // gives NameWithType.
      if (DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(aIdentifier).StartsWith(
            "UNKNOWN", StringComparison.OrdinalIgnoreCase))
      {
        return TLibIdentifierKind.eLibIdentifierKind_NameNoType;
      }

      return TLibIdentifierKind.eLibIdentifierKind_NameWithType;
    }

    public static bool IsIntLibrary(string aLibraryPath)
    {
      var lDocumentKind =
        DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(aLibraryPath);
      return StringUtils.SameText(lDocumentKind, "INTLIBRARY");
    }
  }

}
