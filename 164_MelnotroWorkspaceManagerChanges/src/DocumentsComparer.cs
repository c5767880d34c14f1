/*
 * Orders documents for the sorted document lists that PerformActions builds, comparing text keys
 * first and numeric indexes last.
 */
using System;
using System.Collections.Generic;
using DXP;
using RT_Workspace;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Changes
{
    partial class ChangeManager
    {
        private class DocumentsComparer : Comparer<IDocument>
        {
            public override Int32 Compare(IDocument document1, IDocument document2)
            {
                // Null on either side, or the same reference, counts as equal, so a null document
                // matches anything.
                if (document1 == null || document2 == null || document1 ==  document2)
                {
                    return 0;
                }

                // Ties fall through file name, physical room name, physical instance name and full
                // path (compared with CompareText), then channel index and physical document
                // index.
                Int32 result = document1.DM_FileName().CompareText(document2.DM_FileName());
                if (result == 0)
                {
                    result = document1.DM_PhysicalRoomName().CompareText(document2.DM_PhysicalRoomName());
                }

                if (result == 0)
                {
                    result = document1.DM_PhysicalInstanceName().CompareText(document2.DM_PhysicalInstanceName());
                }

                if (result == 0)
                {
                    result = document1.DM_FullPath().CompareText(document2.DM_FullPath());
                }

                if (result == 0)
                {
                    result = document1.DM_ChannelIndex().CompareTo(document2.DM_ChannelIndex());
                }

                if (result == 0)
                {
                    result = document1.PhysicalDocumentIndex().CompareTo(document2.PhysicalDocumentIndex());
                }

                return result;
            }
        }
    }
}
