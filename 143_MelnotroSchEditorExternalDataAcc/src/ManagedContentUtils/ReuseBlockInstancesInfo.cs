/*
 * Holds a fixed snapshot of a project's reuse block owners, reuse sheet paths and a revision
 * file-mapping string, and exposes them by count and index. The constructor copies both sequences
 * into its own lists, so later changes to the caller's collections do not affect it. ReuseBlock
 * resolves a block implementation on every call, using the client resolved at construction. Empty
 * is one shared instance with no blocks and no sheets.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using RT_Workspace;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils
{
    public class ReuseBlockInstancesInfo : IReuseBlockInstancesInfo
    {
        /// <summary>
        /// This field is created on the first read of Empty and reused afterwards.
        /// </summary>
        static private ReuseBlockInstancesInfo empty;

        readonly List<ISchDataReuseBlockImplementationInfoOwner> reuseBlocks;
        readonly List<string> reuseSheets;
        readonly RT_Workspace.IProject project;
        readonly RT_ClientServerInterface.IClient client;
        readonly string latestRevisionFileMappings;

        public ReuseBlockInstancesInfo(IProject project, IEnumerable<ISchDataReuseBlockImplementationInfoOwner> reuseBlocks, IEnumerable<string> reuseSheets, string latestRevisionFileMappings)
        {
            this.reuseBlocks = new List<ISchDataReuseBlockImplementationInfoOwner>(reuseBlocks);
            this.reuseSheets = new List<string>(reuseSheets);
            this.latestRevisionFileMappings = latestRevisionFileMappings;
            this.project = project;
            // The client is resolved optionally, so it can be null, and it is passed as given to
            // ReuseBlocksProcessor.
            client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
        }

        public int ReuseBlocksCount()
        {
            return reuseBlocks.Count;
        }

        public Rt_Schematic.ISch_ReuseBlockImplementation ReuseBlock(int index)
        {
            // An index outside 0 to ReuseBlocksCount() - 1 makes the list indexer throw, and an
            // owner that is not an ISchDataObject is passed on as null.
            return ReuseBlocksProcessor.GetReuseBlockImplementation(client, project, reuseBlocks[index] as RT_SchDataModel.ISchDataObject) as Rt_Schematic.ISch_ReuseBlockImplementation;
        }

        public int ReuseBlockSheetsCount()
        {
            return reuseSheets.Count;
        }

        public string ReuseBlockSheet(int index)
        {
            return reuseSheets[index];
        }

        public string GetLatestRevisionFileMappings()
        {
            return latestRevisionFileMappings;
        }

        public bool CopyMainFileToReuseFolder()
        {
            // This returns true when any owner is a reuse sheet symbol, and false for an empty
            // instance.
            return reuseBlocks.Any(reuseBlock => reuseBlock is ISchDataReuseSheetSymbol);
        }

        public static ReuseBlockInstancesInfo Empty
        {
            get
            {
                // The shared empty instance has a null project and null mappings, and both counts
                // are zero.
                return empty ?? (empty = new ReuseBlockInstancesInfo(null, Enumerable.Empty<ISchDataReuseBlockImplementationInfoOwner>(), Enumerable.Empty<string>(), null));
            }
        }
    }
}
