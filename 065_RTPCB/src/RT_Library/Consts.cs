using System;
using System.Collections.Generic;
using System.Linq;

namespace RT_Library
{
   /// <summary>
   /// Library constants: the text of each library identifier kind, as stored in parameters and
   /// settings (the kind's name without its eLibIdentifierKind_ prefix, where it has one). A kind
   /// that other versions' names stand for too is written under its first declared name.
   /// </summary>
   public static class Consts
   {
      public static readonly IReadOnlyDictionary<TLibIdentifierKind, string> cLibIdentifierKindStrings =
         typeof(TLibIdentifierKind).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .OrderBy(field => field.MetadataToken)
            .GroupBy(field => (TLibIdentifierKind)field.GetValue(null))
            .ToDictionary(kinds => kinds.Key, kinds => kinds.First().Name.Replace("eLibIdentifierKind_", ""));
   }
}
