using SelsaRix.Serializer.Model;

namespace GalroZo.Source_Code.Models
{
   internal static class Helper
   {
      /// <summary>
      /// Schematic parameters use the same mapping as the project-level overload below: integer and
      /// float become NUMBER, and unknown types become STRING.
      /// </summary>
      public static CADPropertyType GetCADType(this SCH.ISch_Parameter parameter)
      {
         switch (SCH.ISch_ParameterHelper.GetState_ParamType(parameter))
         {
            case SCH.TParameterType.eParameterType_Integer: return CADPropertyType.NUMBER;
            case SCH.TParameterType.eParameterType_Boolean: return CADPropertyType.BOOLEAN;
            case SCH.TParameterType.eParameterType_Float: return CADPropertyType.NUMBER;
            case SCH.TParameterType.eParameterType_String: return CADPropertyType.STRING;
            default: return CADPropertyType.STRING;
         }
      }

      public static CADPropertyType GetCADType(this EDP.IParameter parameter)
      {
         switch (EDP.IParameterHelper.DM_Kind(parameter))
         {
            case EDP.TParameterKind.eParameterKind_String: return CADPropertyType.STRING;
            case EDP.TParameterKind.eParameterKind_Boolean: return CADPropertyType.BOOLEAN;
            case EDP.TParameterKind.eParameterKind_Integer: return CADPropertyType.NUMBER;
            case EDP.TParameterKind.eParameterKind_Float: return CADPropertyType.NUMBER;
            default: return CADPropertyType.STRING;
         }
      }

   }
}
