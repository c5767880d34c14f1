/*
 * Snapshots an IObjectClass's name and its member names into a list. Members are read by index, so
 * the source order and any repeated names are kept.
 */
using Melnotro.WorkspaceManager.Core;
using System.Collections.Generic;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ObjectClass : DMObject
    {
        public string Name { get; }
        public List<string> ClassMembers { get; }

        public ObjectClass(IObjectClass objectClass) : base(objectClass)
        {
            Name = objectClass.DM_Name().Unnull();
            ClassMembers = new List<string>();
            int memberCount = objectClass.DM_MemberCount();
            for (int i = 0; i < memberCount; i++)
                ClassMembers.Add(objectClass.DM_Members(i));
        }
    }
}
