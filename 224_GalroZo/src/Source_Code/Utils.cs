/*
 * Static helpers that reach the schematic server, read the host product version, and map workspace
 * parameter kinds to type names or property types. They also provide a null guard and a
 * natural-order string comparer.
 */
using System;
using System.Collections.Generic;

using Melnotro.DM;
using DXP;
using EDP;
using SCH;
using SelsaRix.Serializer.Model;
using RT_Workspace;
using Rt_Schematic;

namespace GalroZo.Source_Code
{
    internal static class Utils
    {
        /// <summary>
        /// Returns the schematic server if it already exists. Otherwise it loads every schematic
        /// document of the current project and returns whatever the global then holds, which may
        /// still be null.
        /// </summary>
        public static ISch_ServerInterface GetSchServer()
        {
            if (SCH.GlobalVars.SchServer != null) return SCH.GlobalVars.SchServer;

            var project = DataManager.GetCurrentProject();

            var docNumbers = project.DM_LogicalDocumentCount();
            for (int i = 0; i < docNumbers; i++)
            {
                var document = IProjectHelper.DM_LogicalDocuments(project, i);
                if (document.DM_DocumentKind().Equals("SCH", StringComparison.InvariantCultureIgnoreCase))
                {
                    document.DM_LoadDocument();
                }
            }
            return SCH.GlobalVars.SchServer;
        }

        /// <summary>
        /// Lowercases the product version and strips the word "version", e.g. "Version 1.2.3" gives
        /// "1.2.3". Without a client it returns an empty string.
        /// </summary>
        public static string GetProductVersion()
        {
            if (DXP.GlobalVars.Client != null)
              return DXP.GlobalVars.Client.GetProductVersion().ToLower().Replace("version", string.Empty).Trim();

            return string.Empty;
        }

        /// <summary>
        /// Unlike the property-type mappings, integer keeps its own name here. Unknown kinds fall
        /// back to "string".
        /// </summary>
        public static string GetParamType(this IParameter parameter)
        {
            switch (IParameterHelper.DM_Kind(parameter))
            {
               case TParameterKind.eParameterKind_String: return "string";
               case TParameterKind.eParameterKind_Boolean: return "boolean";
               case TParameterKind.eParameterKind_Integer: return "integer";
               case TParameterKind.eParameterKind_Float: return "float";
               default: return "string";
            }
        }       

        public static CADPropertyType GetCadParamType(this IParameter parameter)
        {
            switch (IParameterHelper.DM_Kind(parameter))
            {
               case (TParameterKind.eParameterKind_String): return CADPropertyType.@string;
               case TParameterKind.eParameterKind_Boolean: return CADPropertyType.@bool;
               case TParameterKind.eParameterKind_Integer: return CADPropertyType.@double;
               case TParameterKind.eParameterKind_Float: return CADPropertyType.@double;
               default: return CADPropertyType.@string;
            }
        }

        /// <summary>
        /// The exception message is always "obj", the parameter name, not the caller's variable
        /// name.
        /// </summary>
        public static void ThrowIfNull(this Object obj)
        {
            if (obj == null)
                throw new NullReferenceException(nameof(obj));
        }

        /// <summary>
        /// Natural sorting helper.
        /// </summary>
        internal sealed class NaturalStringComparer : IComparer<string>
        {
            /// <summary>
            /// StrCmpLogicalW orders digit runs by numeric value, so "R2" sorts before "R10".
            /// </summary>
            public int Compare(string a, string b) => NativeMethods.StrCmpLogicalW(a, b);
        }
    }
}
