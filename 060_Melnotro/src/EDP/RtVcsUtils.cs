using System;
using RT_VcsInterfaces;
using DXP;

namespace EDP
{
	/// <summary>
	/// Static helpers over the host's version-control objects: status-set bit operations, conflict
	/// lookup and revision label text.
	/// </summary>
	public static class RtVcsUtils
    {
        //
        // Returns the VCS Manager Interface of the Circuit Studio Client
        //
        public static Boolean GetVCSManager(ref IVcsManager aVCSManager)
        {
            // The null-conditional leaves the result null when no client is present, so the method
            // returns false instead of throwing.
            var vaultManager = DXP.GlobalVars.Client?.GetServerModuleByName("VersionControl");
            // The out parameter is always assigned, to null when the module is missing or does not
            // implement IVcsManager.
            return (aVCSManager = vaultManager as IVcsManager) is not null;
        }

        // Combines the bits by ANDing the corresponding bits in set1 and set2. If one of the parameters is not allocated - return the first one.
        public static TVCSStatusSet Intersect(TVCSStatusSet set1, TVCSStatusSet set2)
        {
            // With either set unallocated there is nothing to AND, so set1 is returned unchanged,
            // even when set1 is the unallocated one.
            if (!set1.Allocated || !set2.Allocated)
            {
                return set1;
            }

            var result = set1.RawData;

            // The loop runs over set1's length and indexes set2 with the same index, so both sets
            // need RawData of at least equal length.
            for (var i = 0; i < result.Length; i++)
            {
                // The AND writes into result, the array taken from set1.RawData, so set1's bits
                // may change too unless RawData hands out a copy.
                result[i] = result[i] &= set2.RawData[i];
            }

            return new TVCSStatusSet()
            {
                RawData = result
            };    
        }

        // Check whether bits in the argument set are all zero.
        public static Boolean IsEmptySet(TVCSStatusSet set)
        {
            // An unallocated set counts as empty.
            if (!set.Allocated)
            {            
                return true;
            }

            for (var i = 0;  i < set.RawData.Length; i++)
            {
                if (set.RawData[i] != 0)
                {
                    return false;
                }
            }
            
            return true;
        }

        //
        // Returns true if at least one bit is 'on' in both set1 and set2 respectively.
        //
        public static Boolean ContainsAny(TVCSStatusSet set1, TVCSStatusSet set2)
        {
            // An unallocated set shares no bits with anything, so the answer is false.
            if (!set1.Allocated || !set2.Allocated)
            {
                return false;
            }

            for (var i = 0; i < set1.RawData.Length; i++)
            {
                if ((set1.RawData[i] & set2.RawData[i]) != 0)
                {
                    return true;
                }
            }
            
            return false;        
        }

        public static IVcsConflictData? FindLocalConflictByFilePath(IVcsProject? aVCSProject, string filePath)
        {
            // Only IVcsProject6 exposes local conflict data; older project interfaces and null
            // give null.
            if (aVCSProject is not IVcsProject6 vcsProject6)
            {
                return null;
            }
                
            var conflictDataList = vcsProject6.GetLocalConflictsData();

            if (conflictDataList is null || conflictDataList.GetCount() == 0)
            {
                return null;
            }

            for (var i = 0; i < conflictDataList.GetCount(); i++)
            {
                var data = conflictDataList.Get(i);

                // File paths compare with SameText, so a path that differs only in letter case
                // still matches.
                if (StringUtils.SameText(data.GetFilePath(), filePath))
                {
                    return data;
                }
            }

            return null;
        }

        // Detects if we are working with Melnotro's internal VCS system, 
        // which use Vault Services (EDMS) as a repository
        public static Boolean IsInternalRepositoryType(IVcsProject? aVCSProject)
        {
            // Object Model 1.0
            if (aVCSProject!.DesignVault() is not null)
            {
                // A design vault is present, so its repository type alone decides the answer.
                return aVCSProject.DesignVault()!.GetRepositoryType() == TRepositoryType.TRepositoryType_Internal;
            }

            // Assume git:
            return aVCSProject.ProviderType() == TProviderType.ptGIT && IsInternalGITRepositoryAddress();
                
            // Internal git repositories are recognised when the auxiliary project URI holds
            // "/<managed project GUID>.git", e.g. ".../1234.git" for GUID "1234", matched ignoring
            // case.
            bool IsInternalGITRepositoryAddress()
            {
                var managedProjectGUID = LookupManagedProjectGUID();

                // Without a managed project GUID there is nothing to match, so the project is not
                // treated as internal.
                if (String.IsNullOrEmpty(managedProjectGUID)) 
                {
                    return false;
                }

                var gitProjectURI = aVCSProject.GetAuxProj();

                if (String.IsNullOrEmpty(gitProjectURI)) 
                {
                    return false;
                }
                    
                return gitProjectURI.Contains($"/{managedProjectGUID}.git", StringComparison.OrdinalIgnoreCase);
            }
                
            String LookupManagedProjectGUID()
            {
                var dxpProject = aVCSProject.GetProject();

                if (dxpProject is null)
                {
                    return String.Empty;
                }
                    
                return dxpProject.DM_ManagedProjectGUID();
            }
        }

        //
        // Combines all revisions texts to string.
        //
        public static String GetVcsRevisionString(IVcsRevisions aRevisions, TVCSStatusSet aRevStatus, 
            Boolean aIsShortFormat = false, TProviderType aProviderType = TProviderType.ptLocalOnly)
        {
            // A null revisions list gives an empty string, not "Unknown revision".
            if (aRevisions is null)
            {
                return String.Empty;
            }

            // Normally, only the revision of the checked out document is the one we need 
            // (that's the one expected to have conflict))
            IVcsRevisionInfo? revision = null;
            
            // The loop stops on the first checked-out revision; revision is reset to null on other
            // items so a non-checked-out last item is not kept.
            for (var i = 0; i < aRevisions.GetCount(); i++)
            {
                revision = aRevisions.GetItems(i);

                if (revision is not null && revision.GetCheckedOut())
                {
                    break;
                }
                else
                {
                    revision = null;
                }
            }

            // Fallback, if there is no "checked out" revision (maybe it was checked in), we access the first revision.
            if (revision is null && aRevisions.GetCount() > 0)
            {
                // With no checked-out revision the first item is used; an empty list leaves null,
                // which yields "Unknown revision".
                revision = aRevisions.GetItems(0);
            }
                            
            return GetVcsRevisionString(revision, aRevStatus, aIsShortFormat, aProviderType);
        }

        //
        // Combines the revision text to one string.
        //
        public static String GetVcsRevisionString(IVcsRevisionInfo? aRevisionInfo, TVCSStatusSet aRevStatus, 
            Boolean aIsShortFormat = false, TProviderType aProviderType = TProviderType.ptLocalOnly)
        {
            String GetRevisionShortId(string aID)
            {
                var result = aID;

                // for Git repository revision ID is a hash
                if (aProviderType == TProviderType.ptGIT)
                {
                    // Cuts the hash to its first 8 characters; an ID shorter than 8 characters
                    // throws ArgumentOutOfRangeException.
                    result = aID[..8];
                }

                return result;
            }

            string result;
            
            if (aRevisionInfo is not null)
            {                
                result = aRevisionInfo.GetRevision();
                
                if (aIsShortFormat)
                {
                    // A null revision text throws here in short format for the Melnotro provider,
                    // since it is sliced.
                    result = GetRevisionShortId(result!);
                }
                
                // Out of date plus a local change or resolved state is labelled a conflict, e.g.
                // "42 [Conflict]", and returns early so no second tag is appended.
                if(aRevStatus.ContainsValue(TVCSStatus.vcsOutOfDate))
                {
                    if (aRevStatus.ContainsValue(TVCSStatus.vcsModified) || aRevStatus.ContainsValue(TVCSStatus.vcsMergedLocally))
                    {
                        result += " [Conflict]";
                        return result;
                    }
                }
                // Order matters: out of date wins over local modification, so only one of the two
                // tags is added.
                if (aRevStatus.ContainsValue(TVCSStatus.vcsOutOfDate))
                {
                    result += " [Out of Date]";
                } 
                else if (aRevStatus.ContainsValue(TVCSStatus.vcsModified) || aRevStatus.ContainsValue(TVCSStatus.vcsMergedLocally))
                {
                    result += " [Locally Modified]";
                }
            }
            else
            {
                result = "Unknown revision";
            }

            return result;
        }
    }
}
