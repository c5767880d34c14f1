/*
 * Copies the display fields of a ProjectData once, at construction, so the item does not follow
 * later changes to the project; Author takes the project's CreatedBy value.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class SelectedProjectDataItemVM
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Author { get; private set; }
        public DateTime CreatedAt { get; private set; }
        public DateTime LastModifiedAt { get; private set; }

        /// <summary>
        /// Expects a non-null project, since every field is read from it.
        /// </summary>
        public SelectedProjectDataItemVM(ProjectData project)
        {
            Id = project.ID;
            Name = project.Name;
            Description = project.Description;
            Author = project.CreatedBy;
            CreatedAt = project.CreatedAt;
            LastModifiedAt = project.LastModifiedAt;
        }
    }
}
