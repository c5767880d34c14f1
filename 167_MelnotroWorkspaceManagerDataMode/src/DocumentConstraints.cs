using System;
using System.IO;
using Melnotro.WorkspaceManager.Core;

using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    // -----------------------------------------------------------
    //  Document
    // -----------------------------------------------------------
    internal class DocumentConstraints : SourceDocument
    {
        /// <summary>
        /// This flag controls the debug export. While it is false, nothing writes the log file.
        /// </summary>
        const bool DebugEnabled = false;

        // Cached documnet values
        private DateTime dateCompiled;

        // -----------------------------------------------------------
        //  Construction / Destruction
        // -----------------------------------------------------------
        public DocumentConstraints(Connective aOwnerProject, string aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            // Both constructors set the kind, so every instance reports as a constraint file.
            ObjectKind = TWorkspaceObjectId.eIdDocumentConstraints;
            // MinValue marks the document as never compiled, so the first CompileIsOutOfDate check
            // returns true.
            dateCompiled = DateTime.MinValue;
        }

        public DocumentConstraints(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
            ObjectKind = TWorkspaceObjectId.eIdDocumentConstraints;
        }


        // -----------------------------------------------------------
        //  Compilation
        // -----------------------------------------------------------
        public override SourceDocument Replicate()
        {
            // The copy is built from the project and path alone, so it starts uncompiled and has
            // to be compiled again.
            return new DocumentConstraints(Project, FullPath);
        }


        // Compile
        // Run the state machine reader to parse the document text
        // Build a tree of document objects
        public override void Compile()
        {
            // Compile only parses the file. Constraint groups are created later by Elaborate.
            ReaderConstraints reader = new(this);
            reader.Run();
        }


        // Link
        // Process document objects and create constraint objects
        public override void Elaborate(TCompileMode aCompileMode = TCompileMode.eCompile_Smart)
        {
            //  Bus references are fully qualified and array size defined
            BuildNetItemLists();
            // The bus steps run in this order. Prefixes are gathered first, then bus fields are
            // calculated, then bus objects are built, so that nets carry a bus index and prefix
            // before the constraints copy them.
            FillBusPrefixList();
            BuildCalculateBusFields();
            BuildBusObjects();

            // Ports are handled before net labels, so port constraints come first in
            // ConstraintGroups.
            BuildConstraintsFromPorts();
            BuildConstraintsFromNetLabels();

            // Cleanup as there is nothing in a TConstraintFile we need post compile
            //  This gives us more memory space available for smaller machines
            Nets.FreeAll();
            Buses.FreeAll();

            // The stamp is taken at the end of Elaborate, so a compile that fails partway keeps
            // the older stamp and stays out of date.
            dateCompiled = DateTime.Now;
        }


        // Reset
        //  Remove the build information of a source document.
        //  The source file is not reparsed.
        public override void Reset()
        {
            dateCompiled = DateTime.MinValue;
            base.Reset();
        }


        // Check if a pre compiled source document is up to date
        public override bool CompileIsOutOfDate()
        {
            // The compile is stale when the file changed after the last Elaborate. MinValue, set
            // on construction and Reset, makes any modification time count as newer.
            return (dateCompiled < dateModified);
        }


        // Recompile the source document if it is out of date
        public override bool BringUpToDate()
        {
            bool retVal = false;

            // Reset must run before Compile so that the previous build data is not mixed with the
            // new parse.
            if (CompileIsOutOfDate())     // Only used in single file mode
            {
                retVal = true;
                Reset();
                Compile();
                Elaborate();
            }

            // The return value is true only when a rebuild happened, not when the rebuild
            // succeeded.
            return retVal;
        }

        // Capabilities
        public override bool GetRequiredCapabilities(ICapabilityList aCapabilities)
        {
            var path = FullPath;
            // Capabilities are added only for system constraint files. Other constraint files add
            // nothing but still return true.
            if (DXP.RtUtils.IsSystemConstraintFile(path))
            {
                RtVhdlUtils.GetCapabilitiesForConstraint(path, aCapabilities);
            }

            return true;
        }

        // -----------------------------------------------------------
        //  Build
        // -----------------------------------------------------------

        /// <summary>
        /// Create Constraint Group objects for PVAs on ports.
        /// </summary>
        private void BuildConstraintsFromPorts()
        {
            Nets.ForEach(item =>
            {
                // Items that are not Net are skipped.
                if (item is not Net net)
                {
                    return;
                }

                net.NetItems.ForEach(item =>
                {
                    if (item is NetItem netItem && netItem.ObjectKind == TWorkspaceObjectId.eIdInstancePort)
                    {
                        // Create a new constraints record
                        ConstraintGroup constraint = new(this)
                        {
                            Location = netItem.Location,
                            TargetKind = netItem.ObjectKind,
                            TargetId = netItem.ID
                        };

                        // Look for source connection
                        for (int i = 0, cnt = net.NetItems.Count; i < cnt; i++)
                        {
                            // Every item in the net is scanned. When several port connections
                            // exist, the last one found sets the source ID.
                            NetItem source = (NetItem)net.NetItems[i];
                            if (source.ObjectKind == TWorkspaceObjectId.eIdPort)
                            {
                                constraint.SourceKind = source.ObjectKind;
                                constraint.SourceId = source.ID;
                            }
                        }

                        constraint.BusIndex = net.BusIndex;

                        constraint.BusPrefix = net.GetPrefix();
                        constraint.IsInferredObject = netItem.IsInferredObject; // Check to see if it is a defaults-Preference inffered bus

                        // pass the parameter list from netItem to constraint
                        constraint.ImportContentsFromParameterList(netItem.Parameters);

                        // Add to list
                        ConstraintGroups.Add(constraint);

                        // Free the parameter list, as they are now passed to the constraint
                        netItem.Parameters.FreeAll();
                    }
                });
            });
        }


        /// <summary>
        /// Create Constraint Group objects for PVAs on net labels.
        /// </summary>
        private void BuildConstraintsFromNetLabels()
        {
            Nets.ForEach(item =>
            {
                // filter to get only 'ObjID_Net' items
                if (item is not Net net)
                {
                    return;
                }

                net.NetItems.ForEach(item =>
                {
                    // filter to get only 'ObjID_NetLabel' items
                    if (item is NetItem netItem && netItem.ObjectKind == TWorkspaceObjectId.eIdNetLabel && !netItem.IsInferredObject)
                    {
                        // Create a new constraints record
                        ConstraintGroup constraint = new(this)
                        {
                            Location = netItem.Location,
                            TargetKind = netItem.ObjectKind,
                            TargetId = netItem.ID,
                            BusIndex = net.BusIndex,
                            BusPrefix = net.GetPrefix(),
                            IsInferredObject = netItem.IsInferredObject // Check to see if it is a defaults-Preference inffered bus
                        };


                        // pass the parameter list from netItem to constraint
                        constraint.ImportContentsFromParameterList(netItem.Parameters);


                        // Add to list
                        ConstraintGroups.Add(constraint);

                        // Free the parameter list, as they are now passed to the constraint
                        netItem.Parameters.FreeAll();
                    }

                });
            });
        }

        private void ExportConstraintsToDebug()
        {
            DXP.ADStrings lines = new();
            try
            {
                ConstraintGroups.ForEach(item =>
                {
                    if (item is not ConstraintGroup x)
                    {
                        return;
                    }

                    lines.Add(x.GetState_AsString());
                });

                // The log is written next to the source file with the same name and a
                // .ConstraintLog extension, one line per constraint group.
                DXP.Utils.FileOwnershipSaveStringsToFile(lines, Path.ChangeExtension(FullPath, ".ConstraintLog"), null);
            }
            finally
            {
                lines = null;
            }
        }

    }
}
