/*
 * Extension methods that translate schematic parameter types and workspace parameter kinds into
 * the serializer's property types, so both parameter sources end up in the same small set of
 * types.
 */
using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Models
{
   internal static class Helper
   {
      public static CADPropertyType GetCADType(this Rt_Schematic.ISch_Parameter parameter)
      {
         switch (SCH.ISch_ParameterHelper.GetState_ParamType(parameter))
         {
            // Integer and float both map to double, so the two kinds cannot be told apart after
            // conversion.
            case Rt_Schematic.TParameterType.eParameterType_Integer: return CADPropertyType.@double;
            case Rt_Schematic.TParameterType.eParameterType_Boolean: return CADPropertyType.@bool;
            case Rt_Schematic.TParameterType.eParameterType_Float: return CADPropertyType.@double;
            case Rt_Schematic.TParameterType.eParameterType_String: return CADPropertyType.@string;
            // Any parameter type not listed falls back to string.
            default: return CADPropertyType.@string;
         }
      }

      public static CADPropertyType GetCADType(this RT_Workspace.IParameter parameter)
      {
         switch (EDP.IParameterHelper.DM_Kind(parameter))
         {
            case RT_Workspace.TParameterKind.eParameterKind_String: return CADPropertyType.@string;
            case RT_Workspace.TParameterKind.eParameterKind_Boolean: return CADPropertyType.@bool;
            case RT_Workspace.TParameterKind.eParameterKind_Integer: return CADPropertyType.@double;
            case RT_Workspace.TParameterKind.eParameterKind_Float: return CADPropertyType.@double;
            // The same fallback applies here: unknown kinds become string, and integers again
            // share double with floats.
            default: return CADPropertyType.@string;
         }
      }

   }
}
