/*
 * Turns constraint source documents into one flat output list of constraint groups. Each file
 * given to AddConstraintFile becomes a board if it imports as one; otherwise its groups are copied
 * into FConstraintGroupsBuffer, which all later stages read and extend. Compile runs fixed stages
 * in order: build board instances from PCB-instance groups, join them with connection groups,
 * elaborate each instance, and let instances and then boards export into the buffer. It then
 * copies the buffer into the shared output list, splitting buses into per-member groups. All
 * AddConstraintFile calls must come before Compile, since instance creation looks up the boards
 * gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;
using Rt_Util;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Compiles multi-board constraint files into a flat list of constraint groups.
    /// Board instances are created and connected through connector maps, then elaborated and exported.
    /// Finally, bus constraints are expanded into one constraint group per bus member.
    /// </summary>
    internal class Constraint_Compiler
    {
        /// <summary>
        /// Configuration passed to every error report raised while compiling; boards reach it
        /// through their compiler reference too.
        /// </summary>
        public Configuration FConfiguration;

        /// <summary>
        /// Boards imported from constraint files; instances are matched against them, and they
        /// export after the instances do.
        /// </summary>
        private List<Constraint_Board> fConstraintBoards;
        /// <summary>
        /// Instances built during Compile in buffer order; a name taken by an earlier instance is
        /// rejected.
        /// </summary>
        private List<Constraint_BoardInstance> fConstraintBoardInstances;
        /// <summary>
        /// Output list supplied by the caller; ExpandConstraintGroups only appends to it and never
        /// clears it.
        /// </summary>
        private ConnectiveList fConstraintGroups;
        /// <summary>
        /// Working list: groups copied from non-board files, passed on to every export, and read
        /// last by ExpandConstraintGroups.
        /// </summary>
        public List<ConstraintGroup> FConstraintGroupsBuffer;

        /// <summary>
        /// Constructor that builds the constraint group
        /// </summary>
        /// <param name="aConfiguration">Compilation Configuration</param>
        /// <param name="aConstraintGroups">Constraint List</param>
        /// <param name="aCompiledDeviceNames">Resolved Device name List</param>
        /// <param name="aCompiledBoardNames">Resolved Board name List</param>
        public Constraint_Compiler(Configuration aConfiguration, ConnectiveList aConstraintGroups, TStringList aCompiledDeviceNames, TStringList aCompiledBoardNames)
        {
            FConfiguration = aConfiguration;
            fConstraintGroups = aConstraintGroups;
            this.FConstraintGroupsBuffer = new List<ConstraintGroup>();
            this.fConstraintBoards = new List<Constraint_Board>();
            this.fConstraintBoardInstances = new List<Constraint_BoardInstance>();
        }

        /// <summary>
        /// Adds a constraint board to be compiled
        /// </summary>
        /// <param name="aConstraintFile">Constraint File containing boards</param>
        public void AddConstraintFile(SourceDocument aConstraintFile)
        {
            // A file that does not import as a board is handled as plain constraints, so its
            // groups go to the buffer instead.
            Constraint_Board vConstraintBoard = CreateConstraintBoard(aConstraintFile);
            if (vConstraintBoard == null)
            {
                AddToConstraintGroupsBuffer(aConstraintFile);
            }
            else
            {
                this.fConstraintBoards.Add(vConstraintBoard);
            }
        }

        /// <summary>
        /// Returns a new board bound to this compiler, or null when the file does not import as a
        /// board.
        /// </summary>
        private Constraint_Board CreateConstraintBoard(SourceDocument aConstraintFile)
        {
            Constraint_Board vConstraintBoard = new Constraint_Board(this);
            if (!vConstraintBoard.ImportFrom_ConstraintFile(aConstraintFile))
            {
                vConstraintBoard = null;
            }
            return vConstraintBoard;
        }

        /// <summary>
        /// Copies each group of a constraints document by Replicate; null input or any other
        /// document kind adds nothing.
        /// </summary>
        private void AddToConstraintGroupsBuffer(SourceDocument aConstraintFile)
        {
            if (aConstraintFile == null)
            {
                return;
            }
            if (aConstraintFile.ObjectKind != TWorkspaceObjectId.eIdDocumentConstraints)
            {
                return;
            }
            for (int i = 0, j = aConstraintFile.ConstraintGroups.Count; i < j; i++)
            {
                ConstraintGroup vConstraintGroup = (ConstraintGroup)aConstraintFile.ConstraintGroups[i];
                this.FConstraintGroupsBuffer.Add(vConstraintGroup.Replicate());
            }
        }
        /// <summary>
        /// Compiles multiboard constraints into a list of constraint group
        /// </summary>
        public void Compile()
        {
            // Each stage needs the one before it: connections look up instances, elaboration runs
            // after connector links are made, exports follow elaboration, and expansion reads the
            // buffer after the exports.
            CreateConstraintBoardInstances();
            ConnectConstraintBoardInstances();
            ElaborateConstraintBoardInstances();
            CreateConstraintGroups();
            ExpandConstraintGroups();
        }

        /// <summary>
        /// Only groups targeting a PCB instance create instances; ones that fail to import or
        /// repeat a name are reported and skipped.
        /// </summary>
        private void CreateConstraintBoardInstances()
        {
            for (int i = 0, j = this.FConstraintGroupsBuffer.Count; i < j; i++)
            {
                ConstraintGroup vConstraintGroup = this.FConstraintGroupsBuffer[i];
                if (vConstraintGroup.TargetKind == TWorkspaceObjectId.eIdPCBInstance)
                {
                    Constraint_BoardInstance vConstraintBoardInstance = CreateConstraintBoardInstance(vConstraintGroup);
                    if (vConstraintBoardInstance != null)
                    {
                        this.fConstraintBoardInstances.Add(vConstraintBoardInstance);
                    }
                }
            }
        }

        /// <summary>
        /// Each connection group is offered to the instances in turn until one accepts it; if none
        /// does, one connector-creation violation is reported for that group.
        /// </summary>
        private void ConnectConstraintBoardInstances()
        {
            for (int i = 0, j = this.FConstraintGroupsBuffer.Count; i < j; i++)
            {
                ConstraintGroup vConstraintGroup = this.FConstraintGroupsBuffer[i];
                if (vConstraintGroup.TargetKind == TWorkspaceObjectId.eIdConnection)
                {
                    bool isConnected = false;
                    for (int k = 0, l = this.fConstraintBoardInstances.Count; k < l; k++)
                    {
                        isConnected = this.fConstraintBoardInstances[k].ImportFrom_ConnectorMap(vConstraintGroup, this.fConstraintBoardInstances);
                        if (isConnected)
                        {
                            break;
                        }
                    }
                    if (!isConnected)
                    {
                        Constraint_ErrorReporter.ReportConnectorCreationFailed(vConstraintGroup, FConfiguration);
                    }
                }
            }
        }

        private void ElaborateConstraintBoardInstances()
        {
            for (int i = 0, j = this.fConstraintBoardInstances.Count; i < j; i++)
            {
                // Runs on every instance only after all connection groups have been offered, so
                // links made for any instance already exist.
                this.fConstraintBoardInstances[i].ElaborationConnections();
            }
        }

        private void CreateConstraintGroups()
        {
            // One dictionary is shared by all exports, instances first and then boards, so each
            // export sees the entries added by earlier ones.
            Dictionary<string, Constraint_BoardInstance> vExportDictionary = new Dictionary<string, Constraint_BoardInstance>();
            for (int i = 0, j = this.fConstraintBoardInstances.Count; i < j; i++)
            {
                this.fConstraintBoardInstances[i].ExportTo_ConstraintGroups(this.FConstraintGroupsBuffer, vExportDictionary);
            }
            for (int i = 0, j = this.fConstraintBoards.Count; i < j; i++)
            {
                this.fConstraintBoards[i].ExportTo_ConstraintGroups(this.FConstraintGroupsBuffer, vExportDictionary);
            }
        }

        //In case of bussed net, insert every channels in compiled output
        private void ExpandConstraintGroups()
        {
            //Parameter value lists of the bus being expanded
            List<TStringList> vDuplicatedParameters = new List<TStringList>();
            // Non-bus groups are copied unchanged; bus groups marked inferred are dropped; every
            // other bus group is copied and, when it has more than one member, followed by one
            // copy per member.
            for (int i = 0, j = this.FConstraintGroupsBuffer.Count; i < j; i++)
            {
                ConstraintGroup vConstraintGroup = this.FConstraintGroupsBuffer[i];

                // Reset on each pass to receive AnalyseBusString's results for this group's
                // target.
                string just_for_cs_dir_PrefixName = null;
                int just_for_cs_dir_Length = 0;
                int just_for_cs_dir_Size = 0;
                TBusKind just_for_cs_dir_BusKind = default(TBusKind);
                string just_for_cs_dir_Indexer = null;
                string just_for_cs_dir_DataIndexer = null;
                int just_for_cs_dir_FromNumber = 0;
                int just_for_cs_dir_ToNumber = 0;

                if (vConstraintGroup.TargetKind != TWorkspaceObjectId.eIdBus)
                {
                    this.fConstraintGroups.Add(vConstraintGroup.Replicate());
                }
                else if (!vConstraintGroup.IsInferredObject)
                {
                    this.fConstraintGroups.Add(vConstraintGroup.Replicate());
                    BasicUtils.AnalyseBusString(vConstraintGroup.TargetId, ref just_for_cs_dir_PrefixName, ref just_for_cs_dir_Length, ref just_for_cs_dir_Size, ref just_for_cs_dir_BusKind,
                ref just_for_cs_dir_Indexer, ref just_for_cs_dir_DataIndexer, ref just_for_cs_dir_FromNumber, ref just_for_cs_dir_ToNumber);
                    //Only buses with more than one member are expanded
                    if (just_for_cs_dir_Size > 1)
                    {

                        //Duplicate parameter lists appropriately (eg. 8 channels, 8 values)
                        vDuplicatedParameters.Clear();
                        // Each parameter value is split into a list of per-member values; the list
                        // at position k serves parameter k of every member copy.
                        for (int k = 0, l = vConstraintGroup.Parameters.Count; k < l; k++)
                        {
                            TStringList vStingListBuffer = new TStringList();
                            vStingListBuffer.DelimitedText = ((Parameter)vConstraintGroup.Parameters[k]).Value;
                            vDuplicatedParameters.Add(vStingListBuffer);
                        }

                        //Bus member From-To iterator
                        if (just_for_cs_dir_ToNumber > just_for_cs_dir_FromNumber)
                        {
                            // Ascending range, e.g. From 0 To 3: member i1 takes list entry i1 -
                            // From, so member 0 gets the first value and member 3 the fourth.
                            for (int i1 = just_for_cs_dir_FromNumber; i1 <= just_for_cs_dir_ToNumber; i1++)
                            {
                                //Expanded bus member copy
                                ConstraintGroup vConstraintGroup_Buffer = vConstraintGroup.Replicate();
                                // Member target is the prefix followed by the member number, e.g.
                                // prefix P and member 3 give P3.
                                vConstraintGroup_Buffer.TargetId = String.Format("{0}{1}", just_for_cs_dir_PrefixName, i1);
                                vConstraintGroup_Buffer.BusIndex = i1;

                                //Duplicate and reallocate each parameter's values
                                for (int k = 0, l = vConstraintGroup_Buffer.Parameters.Count; k < l; k++)
                                {
                                    TStringList vStingListBuffer = vDuplicatedParameters[k];
                                    ((Parameter)vConstraintGroup_Buffer.Parameters[k]).Value = string.Empty;
                                    // The value is cleared first so a member past the end of the
                                    // list ends up empty rather than keeping the whole bus value;
                                    // e.g. 8 members with 5 values leave the last 3 empty.
                                    if (i1 - just_for_cs_dir_FromNumber < vStingListBuffer.Count)
                                    {
                                        ((Parameter)vConstraintGroup_Buffer.Parameters[k]).Value = vStingListBuffer[i1 - just_for_cs_dir_FromNumber];
                                    }
                                }
                                this.fConstraintGroups.Add(vConstraintGroup_Buffer);
                            }
                        }
                        else
                        {
                            // Descending or equal range, e.g. From 7 To 0: member i1 takes entry
                            // From - i1, so member 7 gets the first value and member 0 the eighth.
                            for (int i1 = just_for_cs_dir_FromNumber; i1 >= just_for_cs_dir_ToNumber; i1--)
                            {
                                //Expanded bus member copy
                                ConstraintGroup vConstraintGroup_Buffer = vConstraintGroup.Replicate();
                                vConstraintGroup_Buffer.TargetId = String.Format("{0}{1}", just_for_cs_dir_PrefixName, i1);
                                vConstraintGroup_Buffer.BusIndex = i1;

                                //Duplicate and reallocate each parameter's values
                                for (int k = 0, l = vConstraintGroup_Buffer.Parameters.Count; k < l; k++)
                                {
                                    TStringList vStingListBuffer = vDuplicatedParameters[k];
                                    ((Parameter)vConstraintGroup_Buffer.Parameters[k]).Value = string.Empty;
                                    if (just_for_cs_dir_FromNumber - i1 < vStingListBuffer.Count)
                                    {
                                        ((Parameter)vConstraintGroup_Buffer.Parameters[k]).Value = vStingListBuffer[just_for_cs_dir_FromNumber - i1];
                                    }
                                }
                                this.fConstraintGroups.Add(vConstraintGroup_Buffer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for null input, for a group the instance cannot import against the known
        /// boards (board-not-found violation), or for a name already in use (duplicate violation),
        /// so the first instance with a name wins.
        /// </summary>
        private Constraint_BoardInstance CreateConstraintBoardInstance(ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return null;
            }
            Constraint_BoardInstance vConstraintBoardInstance = new Constraint_BoardInstance();
            if (!vConstraintBoardInstance.ImportFrom_ConstraintGroup(aConstraintGroup, this.fConstraintBoards))
            {
                vConstraintBoardInstance = null;
                Constraint_ErrorReporter.ReportBoardNotFound(aConstraintGroup, FConfiguration);
            }
            else if (FindConstraintBoardInstance(vConstraintBoardInstance.FName) != null)
            {
                vConstraintBoardInstance = null;
                Constraint_ErrorReporter.ReportDuplicateBoardInstance(aConstraintGroup, FConfiguration);
            }
            return vConstraintBoardInstance;
        }

        /// <summary>
        /// Linear search using StringUtils.SameText; returns the first instance whose name matches,
        /// or null.
        /// </summary>
        private Constraint_BoardInstance FindConstraintBoardInstance(string aInstanceName)
        {
            for (int i = 0, j = this.fConstraintBoardInstances.Count; i < j; i++)
            {
                Constraint_BoardInstance vConstraintBoardInstance = this.fConstraintBoardInstances[i];
                if (StringUtils.SameText(vConstraintBoardInstance.FName, aInstanceName))
                {
                    return vConstraintBoardInstance;
                }
            }
            return null;
        }
    }
}
