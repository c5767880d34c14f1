/*
 * Pairs a group kind with a display name and the groups of that kind.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System.Collections.Generic;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    internal class GroupType : IGroupType
    {
        private readonly List<IGroup> groups = new List<IGroup>();

        public GroupType(Contracts.DataModel.Enums.GroupKind kind, string name)
        {
            this.Kind = kind;
            this.Name = name;
        }

        public Contracts.DataModel.Enums.GroupKind Kind { get; set; }

        public string Name { get; set; }

        IReadOnlyCollection<IGroup> IGroupType.Groups
        {
            get
            {
                return this.groups;
            }
        }

        /// <summary>
        /// The same list backs the read-only IGroupType.Groups, so groups added here appear there
        /// at once.
        /// </summary>
        public List<IGroup> Groups
        {
            get
            {
                return this.groups;
            }
        }
    }
}
