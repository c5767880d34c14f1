using EDMS_ConstantGUIDs;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The vault's schema as the component library sees it: the content types of a component's
    /// models and templates (the server's content type GUIDs) and folder parameter names.
    /// </summary>
    public static class VaultSchemaCLW
    {
        public static ALU_ContentType SchSymbolType() => ContentType(Consts.cContentTypeGUID_Symbol);

        public static ALU_ContentType PCBFootprintType() => ContentType(Consts.cContentTypeGUID_PcbComponent);

        public static ALU_ContentType SimulationModelType() => ContentType(Consts.cContentTypeGUID_SimulationModel);

        public static ALU_ContentType Model3DType() => ContentType(Consts.cContentTypeGUID_3dModel);

        public static ALU_ContentType HarnessConnectivityType() => ContentType(Consts.cContentTypeGUID_HarnessWiring);

        public static ALU_ContentType HarnessLayoutType() => ContentType(Consts.cContentTypeGUID_HarnessLayout);

        public static ALU_ContentType ComponentTemplateType() => ContentType(Consts.cContentTypeGUID_ComponentTemplate);

        private static ALU_ContentType ContentType(string guid) => new ALU_ContentType { GUID = guid };

        public static class Folder
        {
            public static class PropNames
            {
                public const string ConfigureVisibilityOnAdd = "ConfigureVisibilityOnAdd";
            }
        }
    }
}
