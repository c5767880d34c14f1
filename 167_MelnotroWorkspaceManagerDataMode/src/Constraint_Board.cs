/*
 * Holds the constraint groups read from one vendor constraint file that targets a PCB document and
 * hands copies of them out for export. Import accepts a file only when at least one of its groups
 * targets a PCB, and that group's TargetId becomes the board name that board instances later match
 * against. During import, port groups whose targets parse as bus bits or ranges go to one merger
 * per bus name instead of being copied. After every group has been read, the mergers append their
 * combined groups to the buffer. Export copies the buffer out only while no instance is bound to
 * the board.
 */
using System.Collections.Generic;
using System.Linq;

using DXP;
using Melnotro.Dxp.Interfaces.Delphi.Types;
using Melnotro.Edp.Interfaces.Delphi.Types;
using Melnotro.Dxp.Classes.Delphi;
using Melnotro.Edp.Classes.Delphi;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Constraint_Board
    {
        private const string ParamAlias = "TargetIdAlias";

        /// <summary>
        /// Holds copies of the file's groups followed by the merged bus groups. Board instances
        /// read this list directly to build their connectors and connections.
        /// </summary>
        public List<ConstraintGroup> FConstraintGroupsBuffer { get; private set; }
        /// <summary>
        /// Each board instance that binds to this board by name raises the count. Any non-zero
        /// value stops ExportTo_ConstraintGroups from emitting the buffer.
        /// </summary>
        public int FInstanceCount { get; set; }
        public string FBoardName { get; private set; }
        public Constraint_Compiler FCompiler { get; private set;}
        public SourceDocument FConstraintFile { get; private set;}

        /// <summary>
        /// Holds one merger per bus name, looked up with SameText. The list is cleared at the start
        /// of each PCB import.
        /// </summary>
        private List<Constraint_BusMerger> fBusMergers;

        public Constraint_Board(Constraint_Compiler aCompiler)
        {
            FCompiler = aCompiler;
            fBusMergers = new List<Constraint_BusMerger>();
            FConstraintGroupsBuffer = new List<ConstraintGroup>();
            FBoardName = string.Empty;
            FInstanceCount = 0;
            FConstraintFile = null;
        }

        /// <summary>
        /// Returns false for null or for documents that are not vendor constraint files, and
        /// changes nothing in those cases. For a vendor file without PCB groups it also returns
        /// false, but FConstraintFile has already been set. When several groups target a PCB, the
        /// last one sets the board name. The buffer is not cleared, so a second import appends to
        /// it.
        /// </summary>
        public bool ImportFrom_ConstraintFile(SourceDocument aConstraintFile)
        {
            if (aConstraintFile == null)
            {
                return false;
            }
            if (aConstraintFile.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdDocumentVendorConstraints)
            {
                return false;
            }
            FConstraintFile = aConstraintFile;
            if (IsPCBConstraintFile(aConstraintFile))
            {
                BeginAddConstraintGroupToBuffer();
                for (int j = 0, k = aConstraintFile.ConstraintGroups.Count; j < k; j++)
                {
                    ConstraintGroup constraintGroup = (ConstraintGroup)aConstraintFile.ConstraintGroups[j];
                    AddConstraintGroupToBuffer(constraintGroup);
                    if (constraintGroup.TargetKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB)
                    {
                        FBoardName = constraintGroup.TargetId;
                    }
                }
                EndAddConstraintGroupToBuffer();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Boards that have bound instances emit nothing here, because their groups go out through
        /// the instances. Each port name is put in aPortNames with a null owner. An instance
        /// exporting the same name then finds an owner that is not itself, and adds only its scoped
        /// copy.
        /// </summary>
        public void ExportTo_ConstraintGroups(List<ConstraintGroup> aConstraintGroups, Dictionary<string, Constraint_BoardInstance> aPortNames)
        {
            if (FInstanceCount == 0)
            {
                for (int j = 0, k = FConstraintGroupsBuffer.Count; j < k; j++)
                {
                    ConstraintGroup constraintGroup = FConstraintGroupsBuffer[j].Replicate();
                    aConstraintGroups.Add(constraintGroup);
                    if (constraintGroup.TargetKind == RT_Workspace.TWorkspaceObjectId.eIdPort)
                    {
                        aPortNames[constraintGroup.TargetId] = null;
                    }
                }
            }
        }

        public string GetTargetBoardName()
        {
            return FBoardName;
        }

        // PRIVATE
        /// <summary>
        /// This function filters PCB constraint files based on constraint target kind.
        /// </summary>
        private bool IsPCBConstraintFile(SourceDocument aConstraintFile)
        {
            // Returns true at the first group that targets a PCB document.
            for (int j = 0, k = aConstraintFile.ConstraintGroups.Count; j < k; j++)
            {
                if (((ConstraintGroup)aConstraintFile.ConstraintGroups[j]).TargetKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentPCB)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the temporary buffer used to merge the bus related constraints.
        /// </summary>
        private void BeginAddConstraintGroupToBuffer()
        {
            fBusMergers.Clear();
        }

        /// <summary>
        /// ends the above, and adds the merged bus constraints to the buffer
        /// </summary>
        private void EndAddConstraintGroupToBuffer()
        {
            // This runs after every group has been added, so each merger has seen all bits of its
            // bus before it emits the combined groups.
            for (int j = 0, k = fBusMergers.Count; j < k; j++)
            {
                fBusMergers[j].CreateConstraintGroups(FConstraintGroupsBuffer);
            }
        }

        /// <summary>
        /// This function adds a constraint from the master file to the constraint buffer.
        /// It also accumulates port constraints belonging to the same bus.
        /// </summary>
        private void AddConstraintGroupToBuffer(ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return;
            }

            // just copy over the stuff, and bail
            if (aConstraintGroup.IsInferredObject || aConstraintGroup.TargetKind != RT_Workspace.TWorkspaceObjectId.eIdPort)
            {
                FConstraintGroupsBuffer.Add(aConstraintGroup.Replicate());
                return;
            }

            // If the group has a TargetIdAlias parameter that differs from its TargetId, the group
            // is temporarily renamed to the alias and processed again, and then its name is
            // restored. Both the alias and the original name are therefore buffered. In the
            // recursive call TargetId equals the alias, so the recursion goes only one level deep.
            string lAlias = GetAlias(aConstraintGroup);
            if (!string.IsNullOrEmpty(lAlias) && !StringUtils.SameText(aConstraintGroup.TargetId, lAlias))
            {
                string lTargetIdSaved = aConstraintGroup.TargetId;
                aConstraintGroup.TargetId = lAlias;
                AddConstraintGroupToBuffer(aConstraintGroup);
                aConstraintGroup.TargetId = lTargetIdSaved;
            }

            string lBusName=null;
            int lBusIndex = 0, lBusWidth = 0;
            Rt_Util.TBusKind lBusKind=Rt_Util.TBusKind.eBusKindUndefined;
            string lPrefix = null, lSuffix=null;
            int lBusRange1 = 0, lBusRange2 = 0;

            // AnalyseBusString fills the bus name, single index, kind and range bounds from the
            // target id. A group whose kind is not generic and whose index is -1 is copied
            // unchanged. Every other port group joins the merger for its bus name.
            BasicUtils.AnalyseBusString(aConstraintGroup.TargetId, ref lBusName, ref lBusIndex, ref lBusWidth, ref lBusKind, ref lPrefix, ref lSuffix, ref lBusRange1, ref lBusRange2);
            if (lBusKind != Rt_Util.TBusKind.eBusKindGeneric && lBusKind != Rt_Util.TBusKind.eBusKindGeneric && lBusIndex == -1)
            {
                // bail out - just copy over the stuff
                FConstraintGroupsBuffer.Add(aConstraintGroup.Replicate());
                return;
            }

            Constraint_BusMerger lBusMerger = FindBusMerger(lBusName);
            if (lBusMerger == null)
            {
                lBusMerger = new Constraint_BusMerger(lBusName);
                fBusMergers.Add(lBusMerger);
            }
            // The merger treats an index of -1 as a range and widens its span with the two bounds
            // instead.
            lBusMerger.AddConstraintGroup(lBusIndex, lBusRange1, lBusRange2, aConstraintGroup);
        }

        /// <summary>
        /// Returns an empty string when the parameter is absent, and the caller treats that the
        /// same as having no alias.
        /// </summary>
        private string GetAlias(ConstraintGroup aConstraintGroup)
        {
            Parameter lParameter = aConstraintGroup.GetParameterByName(ParamAlias);
            if (lParameter != null)
            {
                return lParameter.Value;
            }
            return string.Empty;
        }

        private Constraint_BusMerger FindBusMerger(string aBusName)
        {
            for (int j = 0, k = fBusMergers.Count; j < k; j++)
            {
                Constraint_BusMerger busMerger = fBusMergers[j];
                if (StringUtils.SameText(busMerger.FBusName, aBusName))
                {
                    return busMerger;
                }
            }
            return null;
        }

    }
}
