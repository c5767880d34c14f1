/*
 * Defines the harness project's release configuration kind, which maps three content-type GUID
 * strings to and from the configuration type names "Source", "Assembly" and "Custom".
 * ContentTypeToConfigurationType turns a GUID into a name. DefaultContentTypeGUID and
 * SupportedContentTypes work the other way: they read the inherited ConfigurationType property, so
 * their answers depend on that property already being set. The remaining overrides give the base
 * class the adapter, class-name string and object kind for harness configurations.
 */
using System;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class HarnessConfiguration : ProjectReleaserConfiguration
    {
        public HarnessConfiguration(Connective aOwnerProject, string aName)
            : base(aOwnerProject, aName)
        {
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new HarnessConfigurationAdapter(this);
        }

        public override string GetClassName()
        {
            return "THarnessConfiguration";
        }

        protected override TWorkspaceObjectId GetObjectKind()
        {
            return TWorkspaceObjectId.eIdHarnessConfiguration;
        }

        /// <summary>
        /// The static string.Equals compares ordinally and case-sensitively. A lowercase GUID, a
        /// GUID wrapped in braces, or null matches no branch and returns the empty string.
        /// </summary>
        protected override string ContentTypeToConfigurationType(string aContentType)
        {
            if (string.Equals(aContentType, "CB6F2064-E317-11DF-B822-12313F0024A2"))
            {
                return "Source";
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
        /// Reverses the mapping above for the same three names. An unrecognised or unset
        /// ConfigurationType gives the empty string rather than throwing.
        /// </summary>
        public override string DefaultContentTypeGUID()
        {
            if (string.Equals(ConfigurationType, "Source"))
            {
                return "CB6F2064-E317-11DF-B822-12313F0024A2";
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
        /// "Source" and "Assembly" each allow only their own GUID.
        /// </summary>
        public override string SupportedContentTypes()
        {
            if (string.Equals(ConfigurationType, "Source"))
            {
                return "CB6F2064-E317-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Assembly"))
            {
                return "0D12F8DC-E60C-11DF-B822-12313F0024A2";
            }
            else if (string.Equals(ConfigurationType, "Custom"))
            {
                // "Custom" returns a "|"-delimited string holding several GUIDs instead of a
                // single one.
                return "CB6F2064-E317-11DF-B822-12313F0024A2||0D12F8DC-E60C-11DF-B822-12313F0024A2|B953ABBB-897D-493B-96D2-85DABE1896C4";
            }
            return string.Empty;
        }
    }
}
