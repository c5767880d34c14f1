/*
 * Exposes one system-design entry definition through the UDM interface. It stores the designator,
 * entry id and type, termination type, display name and a matching-id string. Most DM_ members
 * read or write these properties directly. The designator also feeds the base class's long
 * descriptor.
 */
using System;
using Rt_SystemDesign;
using Melnotro.Har.Core.DesignExtensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using RT_SystemDesign.ECO;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters.HarnessSource
{
    public class EntryDefinitionAdapter : HarnessSourceBaseAdapter, IDM_SystemDesignEntryDefinition
    {
        public string? DisplayName { get; set; }
        
        public required string Designator { get; init; }
        
        public required int EntryId { get; init; }
        
        public required int EntryType { get; init; }
        
        public required string MatchedIdHarness { get; set; }
        
        public required TerminationType TerminationType { get; set; }

        public EntryDefinitionAdapter(Guid id, Layer2Id layer2Id, IDocument ownerDocument) : base(id, layer2Id, ownerDocument)
        {}

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSDEntryDefinition;
        }

        public override string DM_Designator()
        {
            return Designator;
        }

        /// <summary>
        /// The entry's own id is its system-design id, unlike the connection and harness adapters,
        /// which report -1.
        /// </summary>
        public int DM_GetSdId()
        {
            return EntryId;
        }

        public string DM_GetDesignator()
        {
            return Designator;
        }
        
        public int DM_GetTerminationType()
        {
            // The enum is exposed as its underlying int. The setter casts back without a range
            // check, so an int with no named enum member is stored as is.
            return (int)TerminationType;
        }
        
        public int DM_GetEntryType()
        {
            return EntryType;
        }

        public void DM_SetTerminationType(int terminationType)
        {
            TerminationType = (TerminationType)terminationType;
        }

        /// <summary>
        /// Both matching-id getters return the same MatchedIdHarness value, which
        /// DM_SetMatchingIdHar replaces.
        /// </summary>
        public string DM_GetMatchingIdSd()
        {
            return MatchedIdHarness;
        }

        public void DM_SetMatchingIdHar(string uniqueIds)
        {
            MatchedIdHarness = uniqueIds;
        }

        public string DM_GetDisplayName()
        {
            // DisplayName is nullable and unset by default, so this can return null.
            return DisplayName;
        }

        public void DM_SetDisplayName(string argDisplayName)
        {
            DisplayName = argDisplayName;
        }

        public string DM_GetMatchingIdHar()
        {
            return MatchedIdHarness;
        }
    }
}
