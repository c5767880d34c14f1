/*
 * Finding that a component matches other components on a parameter value. Both texts are built
 * once at construction from local and server duplicate records: the description lists every
 * duplicate ID, and the tooltip lists shortened ID lists. The title's parameter name and value
 * come from the first record found.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentDuplicates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentIsDuplicatedByParameter : ViolationComponentIsDuplicatedBase
    {
        #region properties

        public override ViolationKind Kind => ViolationKind.ComponentIsDuplicatedByParameter;

        public override string Description => description;

        public override string ToolTip => toolTip;

        #endregion

        #region constructor

        public ViolationComponentIsDuplicatedByParameter(IEnumerable<ComponentDuplicateInfoByParameter> localComponentDuplicateInfoList,
                                                         IEnumerable<ComponentDuplicateInfoByParameter> serverComponentDuplicateInfoList,
                                                         ServerComponent                                component,
                                                         ViolationLevel?                                level)
            : base(component, level)
        {
            // Fills description and toolTip, which the overridden properties only return.
            BuildData(localComponentDuplicateInfoList, serverComponentDuplicateInfoList);
        }

        #endregion

        #region private

        private void BuildData(IEnumerable<ComponentDuplicateInfoByParameter> localComponentDuplicateInfoList,
                               IEnumerable<ComponentDuplicateInfoByParameter> serverComponentDuplicateInfoList)
        {
            // The parameter name and value are taken from the first local record, or from the
            // first server record if there are no local ones. With neither, construction throws.
            var componentDuplicateInfo = localComponentDuplicateInfoList.FirstOrDefault() ?? serverComponentDuplicateInfoList.FirstOrDefault();
            if (componentDuplicateInfo == null)
                throw new ArgumentException("Component duplicate info is not found");

            var descriptionStringBuilder = new StringBuilder();
            var tooltipStringBuilder = new StringBuilder();

            // For example, component R1 matching on parameter P with value 10k gives "Component R1
            // is duplicated with components by parameter P (10k):".
            string componentsInfoTitle = String.Format(FmtTitleComponentsInfo, 
                                                        Component.Name,
                                                        componentDuplicateInfo.ParameterName, 
                                                        componentDuplicateInfo.ParameterValue);

            descriptionStringBuilder.Append(componentsInfoTitle);
            tooltipStringBuilder.Append(componentsInfoTitle);

            // Each pair holds the full line, which goes to the description, and the shortened
            // line, which goes to the tooltip. Each is indented on its own line under the shared
            // title.
            foreach (Tuple<string, string> originalComponentsInfo in GetOriginalComponentsInfoList(localComponentDuplicateInfoList, serverComponentDuplicateInfoList))
            {
                descriptionStringBuilder.Append(Environment.NewLine);
                descriptionStringBuilder.Append($"    - {originalComponentsInfo.Item1}");
                tooltipStringBuilder.Append(Environment.NewLine);
                tooltipStringBuilder.Append($"    - {originalComponentsInfo.Item2}");
            }

            this.description = descriptionStringBuilder.ToString();
            this.toolTip = tooltipStringBuilder.ToString();
        }

        /// <summary>
        /// Builds one line pair per local source, then one for all server records, so local lines
        /// always come before the server line.
        /// </summary>
        private List<Tuple<string, string>> GetOriginalComponentsInfoList(IEnumerable<ComponentDuplicateInfoByParameter> localComponentDuplicateInfoList,
                                                                          IEnumerable<ComponentDuplicateInfoByParameter> serverComponentDuplicateInfoList)
        {
            List<Tuple<string, string>> result = new List<Tuple<string, string>>();

            // We can not show all components ids
            if (localComponentDuplicateInfoList.Any())
            {
                // Local records are grouped by the source of the original component. Each source
                // gets one "Local components: ids (source)" line.
                foreach (var g in localComponentDuplicateInfoList.GroupBy(i => i.OriginalComponentSource))
                {
                    var e = g.Select(i => i.OriginalComponentId);

                    result.Add(new Tuple<string, string>(
                        String.Format(FmtLocalComponentsInfo, PrepareFullComponentIdsInfo(e), g.Key),
                        String.Format(FmtLocalComponentsInfo, PrepareShortComponentIdsInfo(e), g.Key)));
                }
            }

            // We can not show all components ids
            if (serverComponentDuplicateInfoList.Any())
            {
                // Server records are not grouped, so all their IDs share a single line.
                var e = serverComponentDuplicateInfoList.Select(i => i.OriginalComponentId);
                result.Add(new Tuple<string, string>(
                    String.Format(FmtServerComponentsInfo, PrepareFullComponentIdsInfo(e)),
                    String.Format(FmtServerComponentsInfo, PrepareShortComponentIdsInfo(e))));
            }

            return result;
        }

        #endregion

        #region fields

        /// <summary>
        /// The placeholders take the component name, then the parameter name, then the parameter
        /// value.
        /// </summary>
        private const string FmtTitleComponentsInfo = "Component {0} is duplicated with components by parameter {1} ({2}):";

        private const string FmtLocalComponentsInfo = "Local components: {0} ({1})";
        private const string FmtServerComponentsInfo = "Server components: {0}";

        /// <summary>
        /// Both are set only by BuildData during construction.
        /// </summary>
        private string description;
        private string toolTip;

        #endregion
    }
}
