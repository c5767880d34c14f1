/*
 * Extends the base document description with a device-sheet flag, a unique id, a file size and a
 * predefined schematic state that defaults to Sync. It also offers a static check that two
 * document lists hold the same full paths in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Project;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Sch.Data.Project.Project
{
    public class DocumentInfo : DocumentInfoBase
    {
        public static bool AreTheSame(IList<DocumentInfo> list1, IList<DocumentInfo> list2)
        {
            if (list1.Count != list2.Count)
                return false;

            // Only the local parameters are reassigned to sorted copies, so the callers' lists
            // keep their order. For example, [B, A] and [A, B] both become [A, B] and compare
            // equal. The path comparison is case-sensitive.
            list1 = list1.OrderBy(r => r.FullPath).ToList();
            list2 = list2.OrderBy(r => r.FullPath).ToList();

            for (int i = 0; i < list2.Count; i++)
            {
                if (list1[i].FullPath != list2[i].FullPath)
                    return false;
            }

            return true;
        }

        #region Properties

        public SchematicDataState PredefinedState { get; set; } = SchematicDataState.Sync;
        public bool IsDeviceSheet { get; }
        public string UniqueId { get; }
        public long FileSize { get; set; }

        #endregion

        #region Constructors

        public DocumentInfo(string fullPath, bool isDeviceSheet, string uniqueId) : base(fullPath)
        {
            IsDeviceSheet = isDeviceSheet;
            UniqueId = uniqueId;
        }

        #endregion
    }
}
