/*
 * Solution grouping named lists of attachments, ESD documents, software projects and hardware
 * projects.
 */
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces.Dto.Solution
{
    public class Solution
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The lists start empty, so adding items needs no null check unless a caller assigns null.
        /// </summary>
        public List<SolutionAttachment> AttachmentList { get; set; } = new();
        public List<SolutionESDDocument> ESDDocumentList { get; set; } = new();
        public List<SolutionSoftwareProject> SoftwareProjectList { get; set; } = new();
        public List<SolutionHardwareProject> HardwareProjectList { get; set; } = new();

        public string Description { get; set; }
    }
}
