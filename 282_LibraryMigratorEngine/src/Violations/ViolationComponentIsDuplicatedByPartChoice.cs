/*
 * Builds the message texts for a component that duplicates other components through a shared part
 * choice. The constructor calls BuildData, which fills both texts at once. Both texts start with
 * the same title line. Below it, every line appears twice: the description gets it with full
 * component ids, and the tooltip gets it with short ids. Local duplicates are grouped by
 * manufacturer name plus part number, then by their source, giving one line per pair. Server
 * duplicates are grouped by part choice only. Local lines come before server lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ComponentDuplicates;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentIsDuplicatedByPartChoice : ViolationComponentIsDuplicatedBase
    {
        private const string FmtTitleComponentsInfo = "Component {0} is duplicated with components by Part Choices:";
        private const string FmtLocalComponentsInfo = "Local components: {0} ({1}) ({2})";
        private const string FmtServerComponentsInfo = "Server components: {0} ({1})";

        /// <summary>
        /// Null until the constructor has run BuildData; the null-forgiving operator in the getter
        /// relies on that call having happened.
        /// </summary>
        private string? description;
        public override string Description => description!;

        private string? toolTip;
        public override string ToolTip => toolTip!;

        public override ViolationKind Kind => ViolationKind.ComponentIsDuplicatedByPartChoice;


        public ViolationComponentIsDuplicatedByPartChoice(
            IEnumerable<ComponentDuplicateInfoByPartChoice> localComponentDuplicateInfoList,
            IEnumerable<ComponentDuplicateInfoByPartChoice> serverComponentDuplicateInfoList,
            ServerComponent component,
            ViolationLevel? level)
            : base(component, level)
        {
            // Both texts are built here, once, from the lists as they are at construction; later
            // changes to the inputs are not reflected.
            BuildData(localComponentDuplicateInfoList, serverComponentDuplicateInfoList);
        }


        private void BuildData(
            IEnumerable<ComponentDuplicateInfoByPartChoice> localComponentDuplicateInfoList,
            IEnumerable<ComponentDuplicateInfoByPartChoice> serverComponentDuplicateInfoList)
        {
            StringBuilder descriptionBuilder = new StringBuilder();
            StringBuilder toolTipBuilder = new StringBuilder();

            string titleString = string.Format(FmtTitleComponentsInfo, Component.Name);

            descriptionBuilder.Append(titleString);
            toolTipBuilder.Append(titleString);

            // Each tuple holds the description line (Item1, full ids) and the tooltip line (Item2,
            // short ids) for the same group, so the two texts stay line-for-line parallel.
            var originalComponentsInfoList = GetOriginalComponentsInfoList(localComponentDuplicateInfoList, serverComponentDuplicateInfoList);
            foreach (var originalComponentsInfo in originalComponentsInfoList)
            {
                // Each group goes on its own new line, indented four spaces with a dash; with no
                // duplicates at all, only the title line remains.
                descriptionBuilder.Append($"{System.Environment.NewLine}    - {originalComponentsInfo.Item1}");

                toolTipBuilder.Append($"{System.Environment.NewLine}    - {originalComponentsInfo.Item2}");
            }

            description = descriptionBuilder.ToString();
            toolTip = toolTipBuilder.ToString();
        }

        private List<System.Tuple<string, string>> GetOriginalComponentsInfoList(
            IEnumerable<ComponentDuplicateInfoByPartChoice> localComponentDuplicateInfoList,
            IEnumerable<ComponentDuplicateInfoByPartChoice> serverComponentDuplicateInfoList)
        {
            List<System.Tuple<string, string>> resultList = new List<System.Tuple<string, string>>(); ;

            if (localComponentDuplicateInfoList.Any())
            {
                // Example: entries "Acme"/"R100" from source "Lib1" with id 5, "ACME"/"r100" from
                // "lib1" with id 7, and "Acme"/"R100" from "Lib2" with id 9 form one part-choice
                // group. That group splits into sources "Lib1" (ids 5 and 7) and "Lib2" (id 9),
                // giving two local lines.
                foreach (var duplicateInfoPartChoiceList in GroupDuplicateInfoListByPartChoice(localComponentDuplicateInfoList))
                {
                    foreach (var duplicateInfoSourceList in GroupDuplicateInfoListBySource(duplicateInfoPartChoiceList.Value))
                    {
                        // This Select is lazy and is enumerated twice below, once by each id
                        // formatter.
                        var componentIdList = duplicateInfoSourceList.Value.Select(i => i.OriginalComponentId);
                        resultList
                            .Add(new System.Tuple<string, string>
                            (
                            string.Format(FmtLocalComponentsInfo, PrepareFullComponentIdsInfo(componentIdList), duplicateInfoPartChoiceList.Key, duplicateInfoSourceList.Key),
                            string.Format(FmtLocalComponentsInfo, PrepareShortComponentIdsInfo(componentIdList), duplicateInfoPartChoiceList.Key, duplicateInfoSourceList.Key)
                            ));
                    }
                }
            }
            if (serverComponentDuplicateInfoList.Any())
            {
                foreach (var duplicateInfoPartChoiceList in GroupDuplicateInfoListByPartChoice(serverComponentDuplicateInfoList))
                {
                    // Server entries skip the source grouping, so the format has no source slot.
                    var componentIdList = duplicateInfoPartChoiceList.Value.Select(i => i.OriginalComponentId);
                    resultList
                        .Add(new System.Tuple<string, string>
                        (
                        string.Format(FmtServerComponentsInfo, PrepareFullComponentIdsInfo(componentIdList), duplicateInfoPartChoiceList.Key),
                        string.Format(FmtServerComponentsInfo, PrepareShortComponentIdsInfo(componentIdList), duplicateInfoPartChoiceList.Key)
                        ));
                }
            }

            return resultList;
        }

        private Dictionary<string, List<ComponentDuplicateInfoByPartChoice>> GroupDuplicateInfoListByPartChoice(
            IEnumerable<ComponentDuplicateInfoByPartChoice> duplicateInfoList)
        {
            // Keys compare case-insensitively, so "Acme R100" and "ACME r100" fall into one group.
            // The group is labelled with whichever spelling came first.
            var duplicateManufacturerPartNumberList = new Dictionary<string, List<ComponentDuplicateInfoByPartChoice>>(StringComparer.OrdinalIgnoreCase);
            foreach (var duplicateInfo in duplicateInfoList)
            {
                // The key joins manufacturer name and part number with one space. This joined
                // string is also the text shown in brackets in each line.
                string manufacturerPartNumber = duplicateInfo.ManufacturerName + " " + duplicateInfo.ManufacturerPartNumber;

                List<ComponentDuplicateInfoByPartChoice> values;
                if (duplicateManufacturerPartNumberList.ContainsKey(manufacturerPartNumber))
                {
                    values = duplicateManufacturerPartNumberList[manufacturerPartNumber];
                }
                else
                {
                    values = new List<ComponentDuplicateInfoByPartChoice>();
                    duplicateManufacturerPartNumberList.Add(manufacturerPartNumber, values);
                }

                values.Add(duplicateInfo);
            }

            return duplicateManufacturerPartNumberList;
        }

        private Dictionary<string, List<ComponentDuplicateInfoByPartChoice>> GroupDuplicateInfoListBySource(
            IEnumerable<ComponentDuplicateInfoByPartChoice> duplicateInfoList)
        {
            // Case-insensitive as well. A null OriginalComponentSource would make ContainsKey
            // throw ArgumentNullException, since Dictionary keys cannot be null.
            var duplicateSourceList = new Dictionary<string, List<ComponentDuplicateInfoByPartChoice>>(StringComparer.OrdinalIgnoreCase);
            foreach (var duplicateInfo in duplicateInfoList)
            {

                List<ComponentDuplicateInfoByPartChoice> values;
                if (duplicateSourceList.ContainsKey(duplicateInfo.OriginalComponentSource))
                {
                    values = duplicateSourceList[duplicateInfo.OriginalComponentSource];
                }
                else
                {
                    values = new List<ComponentDuplicateInfoByPartChoice>();
                    duplicateSourceList.Add(duplicateInfo.OriginalComponentSource, values);
                }

                values.Add(duplicateInfo);
            }

            return duplicateSourceList;
        }

    }
}
