/*
 * Keeps an ordered list of revision references identified by vault GUID and revision GUID. It
 * exposes the list both as a typed list and through index-based adapter methods that take and
 * return Object. Find and FindOrCreate search the list in order. Export_ToFile and Import_FromFile
 * store each entry in its own options-file section, named with a 1-based suffix. Replicate builds
 * new RevisionReference objects field by field, so the copies share no entries with the source.
 */
using Melnotro.Edp.Classes;
using RT_ClientServerInterface;
using Rt_EDMS;
using Rt_Managed_Document_Management;
using Rt_RevisionReference;
using Rt_Vault;
using Rt_WorkspaceManager;
using System;
using System.Collections.Generic;
using WS_Interfaces;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class RevisionReferenceList : List<RevisionReference>, IRevisionReferenceList, RT_InterfaceListAdapter.IInterfaceListAdapter
    {
        public RevisionReferenceList() : base()
        {
        }

        /// <summary>
        /// Calling twice with the same GUIDs returns the same object the second time. A new entry
        /// has only the two GUIDs set; its other fields keep the RevisionReference defaults.
        /// </summary>
        public RevisionReference FindOrCreate(String vaultGUID, String revisionGUID)
        {
            RevisionReference lRef = Find(vaultGUID, revisionGUID);
            if (lRef == null)
            {
                lRef = new RevisionReference();
                lRef.VaultGUID = vaultGUID;
                lRef.RevisionGUID = revisionGUID;
                this.Add(lRef);
            }
            return lRef;
        }

        /// <summary>
        /// Returns the first entry, in list order, whose vault and revision GUIDs both match by
        /// RtEdmsUtils.GUIDsEqual; returns null when nothing matches or the list is empty.
        /// </summary>
        public RevisionReference Find(String vaultGUID, String revisionGUID)
        {
            for (int i = 0, n = this.Count; i < n; i++)
            {
                RevisionReference lRef = this[i];
                if (EDP.RtEdmsUtils.GUIDsEqual(lRef.VaultGUID, vaultGUID) && EDP.RtEdmsUtils.GUIDsEqual(revisionGUID, lRef.RevisionGUID))
                {
                    return lRef;
                }
            }
            return null;
        }

        /// <summary>
        /// Section names are sectionId plus a 1-based position: "Ref" with three entries writes
        /// "Ref1", "Ref2" and "Ref3". A null writer writes nothing.
        /// </summary>
        public void Export_ToFile(String sectionId, IOptionsWriter f)
        {
            if (f == null)
            {
                return;
            }

            for (int i = 0, n = Count; i < n; i++)
            {
                this[i].Export_ToFile(sectionId + (i + 1).ToString(), f);
            }
        }

        /// <summary>
        /// Reads sectionId1, sectionId2 and so on, stopping at the first section that does not
        /// exist, so entries after a gap are not read. New entries are appended to the current
        /// contents without clearing them.
        /// </summary>
        public void Import_FromFile(String sectionId, IOptionsReader f)
        {
            int index = 1;
            // The local function captures index, so every call after index++ yields the next
            // section name.
            String ItemSectionId()
            {
                return sectionId + index.ToString();
            }

            while (f.SectionExists(ItemSectionId()))
            {
                var lItem = new RevisionReference();
                lItem.Import_FromFile(ItemSectionId(), f);
                this.Add(lItem);

                index++;
            }
        }

        /// <summary>
        /// With aNeedClear false, the copies are appended after the existing entries.
        /// </summary>
        public void Replicate(RevisionReferenceList aSource, bool aNeedClear = true)
        {
            if (aNeedClear)
            {
                this.Clear();
            }

            for (int i = 0, n = aSource.Count; i < n; i++)
            {
                RevisionReference lSrcElement = aSource[i];
                RevisionReference lTgtElement = new RevisionReference();
                CopyRevisionReference(lSrcElement, lTgtElement);
                this.Add(lTgtElement);
            }
        }

        /// <summary>
        /// The release date is copied as a DateTime, with no OLE Automation conversion.
        /// </summary>
        void CopyRevisionReference(RevisionReference aSource, RevisionReference aTarget)
        {
            aTarget.VaultGUID = aSource.VaultGUID;
            aTarget.ItemGUID = aSource.ItemGUID;
            aTarget.RevisionGUID = aSource.RevisionGUID;
            aTarget.VaultHRID = aSource.VaultHRID;
            aTarget.ItemHRID = aSource.ItemHRID;
            aTarget.RevisionHRID = aSource.RevisionHRID;
            aTarget.RevisionCaption = aSource.RevisionCaption;
            aTarget.RevisionDescription = aSource.RevisionDescription;
            aTarget.RevisionReleaseDate = aSource.RevisionReleaseDate;
            aTarget.LifeCycleStateHRID = aSource.LifeCycleStateHRID;
            aTarget.LifeCycleStateGUID = aSource.LifeCycleStateGUID;
            aTarget.LifeCycleStateColor = aSource.LifeCycleStateColor;
            aTarget.LifeCycleStateTextColor = aSource.LifeCycleStateTextColor;
        }

        public Object Get(Int32 argIndex)
        {
            return this[argIndex];
        }

        public Int32 GetCapacity()
        {
            return this.Capacity;
        }

        public Int32 GetCount()
        {
            return Count;
        }

        public void Put(Int32 argIndex, Object argItem)
        {
            // The cast throws InvalidCastException for any other type.
            this[argIndex] = (RevisionReference)argItem;
        }

        public void SetCapacity(Int32 argNewCapacity)
        {
            this.Capacity = argNewCapacity;
        }

        public void SetCount(Int32 argNewCount)
        {
        }

        public void Delete(Int32 argIndex)
        {
            RemoveAt(argIndex);
        }

        public void Exchange(Int32 argIndex1, Int32 argIndex2)
        {
            RevisionReference lBuf = this[argIndex1];
            this[argIndex1] = this[argIndex2];
            this[argIndex2] = lBuf;
        }

        /// <summary>
        /// On an empty list the indexer throws ArgumentOutOfRangeException, and the same holds for
        /// Last.
        /// </summary>
        public Object First()
        {
            return this[0];
        }

        public Int32 IndexOf(Object argItem)
        {
            return base.IndexOf((RevisionReference)argItem);
        }

        /// <summary>
        /// Returns the new item's position, which is Count - 1 after the append.
        /// </summary>
        public Int32 Add(Object argItem)
        {
            base.Add((RevisionReference)argItem);
            return this.Count - 1;
        }

        public void Insert(Int32 argIndex, Object argItem)
        {
            base.Insert(argIndex, (RevisionReference)argItem);
        }

        public Object Last()
        {
            return this[Count - 1];
        }

        /// <summary>
        /// Returns the index the item had, or -1 when it is not in the list, in which case nothing
        /// is removed.
        /// </summary>
        public Int32 Remove(Object argItem)
        {
            Int32 lIdx = IndexOf(argItem);
            if (lIdx >= 0)
            {
                RemoveAt(lIdx);
            }
            return lIdx;
        }

        public void Lock()
        {
            // Nothing to do.
        }

        public void Unlock()
        {
            // Nothing to do.
        }

        public rt_basic.IInterfaceList AsInterfaceList()
        {
            return null;
        }

        /// <summary>
        /// Returns a new list holding fresh copies of every entry.
        /// </summary>
        public IRevisionReferenceList Replicate()
        {
            var lRefList = new RevisionReferenceList();
            lRefList.Replicate(this);
            return lRefList;
        }

        /// <summary>
        /// The explicit interface members forward to the typed methods, so both paths share the
        /// same matching and creation rules.
        /// </summary>
        IRevisionReference IRevisionReferenceList.Find(string argVaultGUID, string argRevisionGUID)
        {
            return Find(argVaultGUID, argRevisionGUID);
        }

        IRevisionReference IRevisionReferenceList.FindOrCreate(string argVaultGUID, string argRevisionGUID)
        {
            return FindOrCreate(argVaultGUID, argRevisionGUID);
        }

    }
}
