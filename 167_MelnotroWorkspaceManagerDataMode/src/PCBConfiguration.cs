/*
 * Defines the PCB project's release configuration kind, which maps four content-type GUID strings
 * to and from the configuration type names "Source", "Fabrication", "Assembly" and "Custom".
 * ContentTypeToConfigurationType turns a GUID into a name. DefaultContentTypeGUID and
 * SupportedContentTypes read the inherited ConfigurationType property and return GUID text for it.
 * The remaining overrides supply the adapter, class-name string and object kind the base class
 * uses for PCB configurations. The mappings are written out separately in each method, so adding a
 * type means editing all three.
 */
using System;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PCBConfiguration : ProjectReleaserConfiguration
    {
        public PCBConfiguration(Connective aOwnerProject, string aName)
            : base(aOwnerProject, aName)
        {
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new PCBConfigurationAdapter(this);
        }

        public override string GetClassName()
        {
            return "TPCBConfiguration";
        }

        protected override TWorkspaceObjectId GetObjectKind()
        {
            return TWorkspaceObjectId.eIdPCBConfiguration;
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive. For example,
        /// "0C520D2A-E60C-11DF-B822-12313F0024A2" yields "Fabrication", while the same text in
        /// lowercase, or null, falls through to the empty string.
        /// </summary>
        protected override string ContentTypeToConfigurationType(string aContentType)
        {
            if (string.Equals(aContentType, "CB6F2064-E317-11DF-B822-12313F0024A2"))
            {
                return "Source";
            }
            else if (string.Equals(aContentType, "0C520D2A-E60C-11DF-B822-12313F0024A2"))
            {
                return "Fabrication";
            }
            else if (string.Equals(aContentType, "0D12F8DC-E60C-11DF-B822-12313F0024A2"))
            {
                return "Assembly";
            }
            else if (string.Equals(aContentType, "B953ABBB-897D-493B-96D2-85DABE1896C4"))
            {
                return "Custom";
            }
            return string.Empty;
        }

        /// <summary>
        /// Each recognised ConfigurationType maps back to the GUID that
        /// ContentTypeToConfigurationType turns into that name, so a round trip returns the
        /// starting value. Any other value returns the empty string.
        /// </summary>
        public override string DefaultContentTypeGUID()
        {
            if (string.Equals(ConfigurationType, "Source"))
            {
                return "CB6F2064-E317-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Fabrication"))
            {
                return "0C520D2A-E60C-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Assembly"))
            {
                return "0D12F8DC-E60C-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Custom"))
            {
                return "B953ABBB-897D-493B-96D2-85DABE1896C4";
            }
            return string.Empty;
        }

        /// <summary>
        /// The first three types each allow exactly their default GUID, so here the supported list
        /// equals DefaultContentTypeGUID.
        /// </summary>
        public override string SupportedContentTypes()
        {
            if (string.Equals(ConfigurationType, "Source"))
            {
                return "CB6F2064-E317-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Fabrication"))
            {
                return "0C520D2A-E60C-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Assembly"))
            {
                return "0D12F8DC-E60C-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Custom"))
            {
                // "Custom" allows all four GUIDs, joined with single "|" characters in the same
                // order as the branches above.
                return "CB6F2064-E317-11DF-B822-12313F0024A2|0C520D2A-E60C-11DF-B822-12313F0024A2|0D12F8DC-E60C-11DF-B822-12313F0024A2|B953ABBB-897D-493B-96D2-85DABE1896C4";
            }
            return string.Empty;
        }
    }
}
