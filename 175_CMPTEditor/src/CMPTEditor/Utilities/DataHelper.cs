/*
 * Translates between content-type GUID strings, ParamType model-link values and SystemType values.
 * Each switch covers the same four model-link types. The two GUID methods use identical string
 * pairs, so a GUID converted to a ParamType and back returns the same text. Any other input throws
 * a plain Exception rather than returning a default.
 */
using CMPTEditor.Source_Code.Entities;
using DXP.EDMS;
using System;

namespace CMPTEditor.Utilities
{
    public static class DataHelper
    {
        /// <summary>
        /// The same text is returned on every read; nothing in this class expands the braced part.
        /// </summary>
        public static string DefaultComponentNaming => "CMP-{00000}";

        public static ParamType ContentTypeGUIDToParamType(string contentTypeGUID)
        {
            // Matching is exact and case-sensitive, so a lowercase or brace-wrapped form of a
            // listed GUID falls to the default and throws, with the offending text in the message.
            switch (contentTypeGUID)
            {
                case "CB22DA24-E317-11DF-B822-12313F0024A2":
                    return ParamType.eParamTypeModelLinkSymbol;
                case "CB09A478-E317-11DF-B822-12313F0024A2":
                    return ParamType.eParamTypeModelLinkFootprint;
                case "152706E5-21EA-42FD-A924-BE2BA9348771":
                    return ParamType.eParamTypeModelLinkHarnessConnectivity;
                case "CC812175-A0A1-11ED-9735-02434D045006":
                    return ParamType.eParamTypeModelLinkHarnessLayout;
                default:
                    throw new Exception("Unsupported Content Type: "  + contentTypeGUID);
            }
        }

        public static string ParamTypeToContnetTypeGUID(ParamType paramType)
        {
            // Inverse of ContentTypeGUIDToParamType. Any other type, including ordinary
            // non-model-link types, throws without naming the value.
            switch (paramType)
            {
                case ParamType.eParamTypeModelLinkSymbol:
                    return "CB22DA24-E317-11DF-B822-12313F0024A2";
                case ParamType.eParamTypeModelLinkFootprint:
                    return "CB09A478-E317-11DF-B822-12313F0024A2";
                case ParamType.eParamTypeModelLinkHarnessConnectivity:
                    return "152706E5-21EA-42FD-A924-BE2BA9348771";
                case ParamType.eParamTypeModelLinkHarnessLayout:
                    return "CC812175-A0A1-11ED-9735-02434D045006";
                default:
                    throw new Exception("Unsupported Content Type");
            }
        }

        public static SystemType GetModelLinkSystemType(ParamType type)
        {
            // Callers must pass one of the same four model-link types; anything else throws.
            switch(type)
            {
                case ParamType.eParamTypeModelLinkFootprint:
                    return SystemType.ModelLink_Footprint;

                case ParamType.eParamTypeModelLinkSymbol:
                    return SystemType.ModelLink_Symbol;

                case ParamType.eParamTypeModelLinkHarnessConnectivity:
                    return SystemType.ModelLink_HarnessConnectivity;

                case ParamType.eParamTypeModelLinkHarnessLayout:
                    return SystemType.ModelLink_HarnessLayout;

                default:
                    throw new Exception("Unsupported model link type.");
            }
        }
    }
}
