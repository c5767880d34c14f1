using System;
using System.Collections.Generic;
using System.Linq;

namespace RT_Library
{
   /// <summary>
   /// Library constants: the text of each library identifier kind, as stored in parameters and
   /// settings (the kind's name without its eLibIdentifierKind_ prefix, where it has one).
   /// </summary>
   public static class Consts
   {
      public static readonly IReadOnlyDictionary<TLibIdentifierKind, string> cLibIdentifierKindStrings =
         Enum.GetValues(typeof(TLibIdentifierKind)).Cast<TLibIdentifierKind>()
            .ToDictionary(kind => kind, kind => kind.ToString().Replace("eLibIdentifierKind_", ""));
   }
}
