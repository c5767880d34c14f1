using Melnotro.DotNetSupport;
using Melnotro.WorkspaceManager.Core;
using DXP;
using static DXP.Types;
using INIFileParser.Shared;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using System.Collections.Generic;
using WS_BasicDeclarations;
using WS_Interfaces;
using WS_Violations;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// TConfiguration abstracts the idea of a configuration to build for the project
    /// A Configuration contains a list of ConstraintDocuments, which must be compiled
    /// to get the full list of Constraints for the configuration
    /// These Constraint objects are contained in the ConstraintGroups list.
    /// </summary>
    internal class Configuration : BaseConfiguration
    {
        #region fields

        /// <summary>
        /// DebugEnabled setting used to enable/disable debug logging
        /// </summary>
        private const bool DebugEnabled = false;

        /// <summary>
        /// the names of the devices resulting from compiling the ConstraintDocuments
        /// </summary>
        private TStringList fCompiledDeviceNames { get; set; }

        /// <summary>
        /// the names of the boards resulting from compiling the ConstraintDocuments
        /// </summary>
        private TStringList fCompiledBoardNames { get; set; }

        #endregion fields

        #region Constructors

        /// <summary>
        /// Constructor for TConfiguration
        /// </summary>
        /// <param name="aOwnerProject">the project</param>
        /// <param name="aName">the name of the configuration</param>
        public Configuration(Connective aOwnerProject, string aName)
            : base(aOwnerProject, aName)
        {
            // ObjectKind is set here and overwritten by VaultConfiguration's constructor, which
            // runs afterwards with the value from GetObjectKind().
            ObjectKind = TWorkspaceObjectId.eIdConfiguration;

            fCompiledDeviceNames = new TStringList();
            fCompiledBoardNames = new TStringList();
            // Sorted with DupIgnore means adding a path already in the list does nothing, and
            // indexes follow sort order, not insertion order. Export_ToFile numbers the
            // ConstraintFilePath keys by this sorted order.
            ConstraintDocumentPaths = new TStringList();
            ConstraintDocumentPaths.Sorted = true;
            ConstraintDocumentPaths.Duplicates = TDuplicates.dupIgnore;
            // MinValue for dateRebuilt and Now for dateModified make CompileIsOutOfDate() report
            // true until the first rebuild.
            dateRebuilt = DateTime.MinValue;
            dateModified = DateTime.Now;

            // DupAccept lets several groups share the same sort key. MergeConstraints, run after
            // each compile, combines groups for the same device or board.
            ConstraintGroups = new ConnectiveList(this, ConstraintUtils.CompareConstraintGroups, 
                    TDuplicates.dupAccept, 10, 50);
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ConfigurationAdapter(this);
        }

        public override string GetClassName()
        {
            return "TConfiguration";
        }

        #endregion Constructors

        #region properties

        /// <summary>
        /// Document paths for the constraint documents in the configuration
        /// </summary>
        public TStringList ConstraintDocumentPaths { get; private set; }

        /// <summary>
        /// the list of constraint groups for the configuration.
        /// this list contains the merged constraints
        /// </summary>
        public ConnectiveList ConstraintGroups { get; private set; }

        /// <summary>
        /// date the list of constraints was last rebuilt.
        /// CompileIsOutOfDate() checks if this is older than dateModified.
        /// </summary>
        private DateTime dateRebuilt { get; set; }

        /// <summary>
        /// date the Configuration was last modified (document changed)
        /// </summary>
        private DateTime dateModified { get; set; }

        #endregion properties

        #region methods

        /// <summary>
        /// Assign and SetModified both move dateModified forward, so any copy or change marks the
        /// compile stale until RebuildConstraintList runs again.
        /// </summary>
        public bool CompileIsOutOfDate()
        {
            return (this.dateRebuilt < this.dateModified);
        }

        /// <summary>
        /// RebuildConstraintList
        /// Compiles the constraints from the set of ConstraintDocuments.
        /// There may be more than one document per device/board, each
        /// containing a subset of the net rules, chip placements, etc.
        /// </summary>
        public virtual void RebuildConstraintList()
        {
            // This is a hard cast, so RebuildConstraintList throws if the owner is not a Project.
            var lProject = (Project)OwnerProject;

            // Groups from the previous compile are discarded first. Without this, a rebuild would
            // pile new groups on top of old ones.
            ConstraintGroups.FreeAll();

            //  each document will contain a subset of the constraints, so we have to
            //  iteratively merge them into the ConstraintGroups list
            var lCompiler = new Constraint_Compiler(this, ConstraintGroups, fCompiledDeviceNames,
                fCompiledBoardNames);
            try
            {
                List<SourceDocument> lDocs = new List<SourceDocument>();
                try
                {
                    var lIncludes = new TStringList();
                    try
                    {
                        // Paths are compared case-insensitively, so an include spelled with
                        // different case from a document's FullPath still excludes that document.
                        lIncludes.CaseSensitive = false;

                        //  first, make a list of all the constraint documents in the project
                        //  we'll need this list later
                        if (StringUtils.SameText(Name, "Default - All Constraints"))
                        {
                            //  generate a list containing all the constraint documents
                            //  in the project
                            for (int i = 0, n = lProject.LogicalDocuments.Count; i < n; i++)
                            {
                                var lDoc = lProject.LogicalDocuments[i];
                                if (lDoc.ObjectKind == TWorkspaceObjectId.eIdDocumentConstraints)
                                {
                                    lDocs.Add(lDoc);
                                }
                            }
                        }
                        else
                        {
                            //  generate a list containing just this configuration's documents
                            for (int i = 0, n = ConstraintDocumentPaths.Count; i < n; i++)
                            {
                                var lDoc = ((Project)OwnerProject).GetDocumentFromPath(ConstraintDocumentPaths[i]);
                                if (lDoc != null)
                                {
                                    lDocs.Add(lDoc);
                                }
                            }
                        }

                        //  Next, parse the documents, finding the include files
                        //  and populate the lIncludes string list
                        for (int i = 0, n = lDocs.Count; i < n; i++)
                        {
                            var lDoc = lDocs[i];
                            GetIncludedConstraints(lDoc, lIncludes);
                        }

                        // Add constraint groups to the compiler
                        for (int i = 0, n = lDocs.Count; i < n; i++)
                        {
                            var lDoc = lDocs[i];
                            // A document pulled in by another document's Include record is skipped
                            // here so its constraints are not compiled twice. Only the files at
                            // the top of the include tree go to the compiler.
                            if (lIncludes.IndexOf(lDoc.FullPath) < 0)
                            {
                                lCompiler.AddConstraintFile(lDoc);
                            }
                        }

                        //  Now lCompiler has all the constraint sets (constraint groups)
                        //  do the actual compile
                        lCompiler.Compile();

                        //  Merge together all the constraints for each device/board
                        ConstraintUtils.MergeConstraints(ConstraintGroups);

                        // The device and board name lists are rebuilt only after merging, so each
                        // reflects the final groups.
                        BuildCompiledLists();

                        // The stamp is set only when the compile and merge finish without
                        // throwing. If either fails, the configuration stays out of date.
                        dateRebuilt = DateTime.Now;

                        //  I don't think we're going to need to keep the compiler around
                        //  to store the constraint groups, so we'll just throw it away now.
                    }
                    finally
                    {
                        lIncludes = null;
                    }
                }
                finally
                {
                    lDocs = null;
                }
            }
            finally
            {
                lCompiler = null;
            }
        }

        /// <summary>
        /// Get a list of all the constraint documents included by a constraint document.
        /// Assumes that the constraint document format is defined such that the
        /// record type is the first parameter of the line and defines the rest of
        /// the parameters of the line. E.g.
        /// "FileHeader|Id=DXP Constraints v1.0|CreationTime=20091027 231422|

        /// </summary>
        /// <param name="aDocument"></param>
        /// <param name="aList"></param>
        private void GetIncludedConstraints(SourceDocument aDocument, TStringList aList)
        {
            // A file is read as a constraint file only when its first non-comment line is a
            // FileHeader record whose Id matches exactly. An empty file, or one with any other
            // header, adds no includes.
            bool ValidateConstraintsFile(TStrings lines)
            {
                if (lines.Count == 0)
                    return false;

                ParameterList lParameterList = new ParameterList(lines[0]);
                try
                {
                    string lRecordType = null;
                    lParameterList.GetParameterAsString("Record", ref lRecordType);
                    if (StringUtils.SameText(lRecordType, "FileHeader"))
                    {
                        lParameterList.GetParameterAsString("Id", ref lRecordType);
                        if (StringUtils.SameText(lRecordType, "DXP Constraints v1.0"))
                        {
                            return true;
                        }
                    }                    
                }
                finally
                {
                    lParameterList = null;
                }

                return false;
            }

            // A ';' at the start of a line removes the whole line. Later, only a ';' directly
            // after a space starts a comment. A ';' in any other place, such as "a;b", stays as it
            // is.
            void RemoveCommentLines(TStrings lines)
            {
                // Go backwards so we do not have to recalculate indexes
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    string lLine = lines[i];
                    // Only the first ';' on the line is looked at. If it has no space before it, a
                    // later " ;" in the same line is not removed.
                    int lIndex = lLine.IndexOf(";");
                    if (lIndex == 0)
                    {
                        lLine = string.Empty;
                    }
                    if (lIndex > 0 && lLine[lIndex - 1] == ' ')
                    {
                        lLine = lLine.Substring(0, lIndex);
                    }
                    lLine = lLine.Trim();
                    if (string.IsNullOrEmpty(lLine))
                    {
                        // Deleting while going from the end keeps the indexes of the lines not yet
                        // visited valid.
                        lines.Delete(i);
                    }
                    else
                    {
                        lines[i] = lLine;
                    }
                }
            }

            // parse the line and set up a list of the constraint groups in the document
            void ProcessLine(string parameterString)
            {
                var lParameterList = new ParameterList(parameterString);
                try
                {
                    string lRecordType = null;

                    //  First parameter in the list is the "Record" entry, i.e
                    //  the second part of:
                    //      "|Record=Include|"
                    lParameterList.GetParameterAsString("Record", ref lRecordType);
                    if (StringUtils.SameText(lRecordType, "Include"))
                    {
                        // Every FileName parameter on one Include record is resolved, so a single
                        // record may add several files.
                        for (int i = 0, n = lParameterList.Count; i < n; i++)
                        {
                            var lParameter = lParameterList[i];
                            if (StringUtils.SameText(lParameter.Name, "FileName"))
                            {
                                string lValueAsString = lParameter.Value;
                                // The lookup order is: the value as given, then the including
                                // document's folder, then the project folder, then the user
                                // constraints folder, then the installed constraints folder. The
                                // first file found is the one added.
                                if (System.IO.File.Exists(lValueAsString)) // Entry is full path, ideal
                                {
                                    aList.Add(lValueAsString);
                                }
                                else
                                {
                                    // See if include file is relative to our folder
                                    lValueAsString = System.IO.Path.Combine(
                                        RtUtils.GetDirectoryName(aDocument.FullPath),
                                        System.IO.Path.GetFileName(lParameter.Value));
                                    if (System.IO.File.Exists(lValueAsString))
                                    {
                                        aList.Add(lValueAsString);
                                    }
                                    else
                                    {
                                        // See if this is a project document
                                        if (aDocument.OwnerDocument is Project lProject)
                                        {
                                            // See if include file is relative to project
                                            lValueAsString = System.IO.Path.Combine(
                                                RtUtils.GetDirectoryName(lProject.ProjectFullPath()),
                                                System.IO.Path.GetFileName(lParameter.Value));
                                            if (System.IO.File.Exists(lValueAsString))
                                            {
                                                aList.Add(lValueAsString);
                                                // continue moves on to the next parameter, so the
                                                // two special folders are never checked once a match
                                                // is found next to the project.
                                                continue;
                                            }
                                        }
                                        // See if file isn't in project folder, but in default constraints folder
                                        lValueAsString = System.IO.Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroConstraintFiles(),
                                            System.IO.Path.GetFileName(lParameter.Value));
                                        if (System.IO.File.Exists(lValueAsString))
                                        {
                                            aList.Add(lValueAsString);
                                        }
                                        else
                                        {
                                            // See if file isn't in project folder, but in constraints folder part of the install
                                            lValueAsString = System.IO.Path.Combine(GlobalVars.ClientAPI.SpecialFolder_MelnotroEmbeddedConstraintFiles(),
                                                System.IO.Path.GetFileName(lParameter.Value));
                                            // When no candidate exists, the include is dropped
                                            // without any report.
                                            if (System.IO.File.Exists(lValueAsString))
                                            {
                                                aList.Add(lValueAsString);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    lParameterList = null;
                }
            }

            // Read the entire contents of the file into the local TStringList object
            var LLines = new TStringList();
            try
            {
                // Comment lines are removed before validation, so leading comment or blank lines
                // cannot hide the FileHeader.
                BasicUtils.ReadTextFromDocument(aDocument.FullPath, LLines);
                RemoveCommentLines(LLines);
                if (ValidateConstraintsFile(LLines))
                {
                    // Line 0 is the header. It has no Record=Include, so it is processed without
                    // adding anything.
                    for (int i = 0, n = LLines.Count; i < n; i++)
                    {
                        ProcessLine(LLines[i]); // For every constraint file line try to include anything it refers to
                    }
                }
            }
            finally
            {
                LLines = null;
            }
        }

        /// <summary>
        /// BuildCompiledLists
        /// Build a list of boards and devices targeted by the configuration
        /// </summary>
        private void BuildCompiledLists()
        {
            // The lists are cleared first so that repeated rebuilds do not add duplicate names.
            // Groups of any other target kind are ignored.
            fCompiledDeviceNames.Clear();
            fCompiledBoardNames.Clear();
            for (int i = 0, n = ConstraintGroups.Count; i < n; i++)
            {
                var lGroup = (ConstraintGroup)ConstraintGroups[i];
                switch (lGroup.TargetKind)
                {
                    case TWorkspaceObjectId.eIdDocumentPCB:
                        fCompiledBoardNames.Add(lGroup.TargetId);
                        break;
                    case TWorkspaceObjectId.wmDevice:
                        fCompiledDeviceNames.Add(lGroup.TargetId);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a file named after the configuration, with the ".ConfigurationLog" extension,
        /// into the project folder. A name like "A.B" becomes "A.ConfigurationLog" because
        /// ChangeExtension replaces the part after the last dot.
        /// </summary>
        private void ExportConfigurationToDebug()
        {
            var lProject = (Project)OwnerProject;

            var lines = new TStringList();
            try
            {
                for (int i = 0, n = ConstraintDocumentPaths.Count; i < n; i++)
                {
                    lines.Add("ConstraintFile:" + ConstraintDocumentPaths[i]);
                }

                ConstraintGroups.ForEach(item =>
                {
                    if (item is ConstraintGroup lGroup)
                        lines.Add(lGroup.GetState_AsString());
                });

                lines.SaveToFile(System.IO.Path.Combine(RtUtils.GetDirectoryName(lProject.ProjectFullPath()),
                    System.IO.Path.ChangeExtension(Name, ".ConfigurationLog")), null);
            }
            finally
            {
                lines = null;
            }
        }

        /// <summary>
        /// CheckConflictingConstraints
        /// </summary>
        public virtual void CheckConflictingConstraints()
        {
            //  first, search for configuration issues.
            //  e.g. sets the target board, or assigns to multiple boards
            ReportTargetErrors();

            //  next, search for conflicting constraints.
            for (int i = 0, n = ConstraintGroups.Count; i < n; i++)
            {
                ((ConstraintGroup)ConstraintGroups[i]).ReportConflictingConstraints(this);
            }
        }

        /// <summary>
        /// ReportTargetErrors
        /// Issue a warning if there is no target for the configuration,
        /// or if there are multiple targets.
        /// (We can have multiple targets if we're in the Default config. If it's
        /// the default config we shouldn't warn.)
        /// </summary>
        public void ReportTargetErrors()
        {
            // Sorting with DupIgnore collapses groups that share the same device TargetId. Only
            // distinct device ids count toward Count.
            var lGroups = new TStringList();
            lGroups.Sorted = true;
            lGroups.Duplicates = TDuplicates.dupIgnore;
            for (int i = 0, n = ConstraintGroups.Count; i < n; i++)
            {
                var lGroup = (ConstraintGroup)ConstraintGroups[i];
                if (lGroup.TargetKind == TWorkspaceObjectId.wmDevice)
                {
                    lGroups.AddObject(lGroup.TargetId, lGroup);
                }
            }

            // No device group gives one 'missing target' violation. It is attached to the owner
            // document, or else to the first group's document. If neither exists, nothing is
            // reported.
            if (lGroups.Count == 0)
            {
                //  Create a 'no target set' violation
                var lDoc = (SourceDocument)OwnerDocument;
                if (lDoc == null)
                {
                    //  no doc.  try for a parent document of the one of the constraints
                    if (ConstraintGroups.Count > 0)
                        lDoc = (SourceDocument)((ConstraintGroup)ConstraintGroups[0]).OwnerDocument;
                }

                if (lDoc != null)
                {
                    CreateViolations.CreateViolation_MissingConfigurationTarget(lDoc, this);
                }
            }
            else if (lGroups.Count > 1 && !IsDefaultConfiguration())
            {
                //  report only that the first multiple constraint groups found have conflicts

                //  Create a 'multiple targets set' violation
                for (int i = 0, n = lGroups.Count - 2; i <= n; i++)
                {
                    var lFirstGroup = (ConstraintGroup)lGroups.Objects[i];
                    var lSecondGroup = (ConstraintGroup)lGroups.Objects[i + 1];
                    // Ids are already distinct after DupIgnore, but this check still guards
                    // case-only differences in the sorted list.
                    if (!StringUtils.SameText(lFirstGroup.TargetId, lSecondGroup.TargetId))
                    {
                        CreateViolations.CreateViolation_MultipleConfigurationTargets(lFirstGroup.OwnerDocument,
                            this, lFirstGroup, lSecondGroup);
                    }
                }
            }
            lGroups = null;
        }

        /// <summary>
        /// IsDefaultConfiguration
        /// </summary>
        /// <returns></returns>
        public virtual bool IsDefaultConfiguration()
        {
            return StringUtils.SameText(Name, "Default - All Constraints");
        }

        public virtual void Import_FromFile(IOptionsReader aIniFile, string aSection)
        {
            var LProject = OwnerProject as Project;
            if (LProject == null)
                return;

            int LConfigurationIndex;
            // For example, section "Configuration3" gives index 3. A section whose name leaves no
            // integer after removing "Configuration" uses -1.
            if (!Int32.TryParse(aSection.Replace("Configuration", string.Empty), out LConfigurationIndex))
                LConfigurationIndex = -1;

            {
                int LCount = aIniFile.ReadInteger(aSection, "ParameterCount", 0);
                for (int i = 0; i < LCount; i++)
                    LProject.Import_FromFileObjectParameter(LConfigurationIndex, i, aIniFile, this);
            }

            {
                int LCount = aIniFile.ReadInteger(aSection, "ConstraintFileCount", 0);
                // The ConstraintFilePath keys start at 1, matching Export_ToFile.
                for (int i = 1; i <= LCount; i++)
                {
                    string LPath = StringUtils.Unnull(aIniFile.ReadString(aSection, "ConstraintFilePath" + i.ToString(), string.Empty));
                    if (!string.IsNullOrEmpty(LPath))
                    {
                        LPath = LProject.GetLoadPathForDocument(LPath);
                        ConstraintDocumentPaths.Add(LPath);

                        // A referenced file not yet in the project is created as a document. It is
                        // added to LogicalDocuments if it exists in storage, and to MissingFiles
                        // if not.
                        if (LProject.GetDocumentFromPath(LPath) == null)
                        {
                            SourceDocument document = LProject.CreateDocumentFromPath(LPath, TDocumentMode.eDocumentMode_SourceDocument);

                            if (RtUtils.DocumentIsValidInStorage(LPath))
                                LProject.LogicalDocuments.AddProjectDocument(document);
                            else
                                LProject.MissingFiles.Add(document);
                        }
                    }
                }
            }
        }

        public virtual void Export_ToFile(IOptionsWriter aIniFile, string aSection)
        {
            // The counts are written before the Project check, so a configuration without a
            // Project writes counts but no entries.
            aIniFile.WriteInteger(aSection, "ParameterCount", Parameters.Count);
            aIniFile.WriteInteger(aSection, "ConstraintFileCount", ConstraintDocumentPaths.Count);

            var LProject = OwnerProject as Project;
            if (LProject == null)
                return;

            int LConfigurationIndex;
            if (!Int32.TryParse(aSection.Replace("Configuration", string.Empty), out LConfigurationIndex))
                LConfigurationIndex = -1;

            for (int i = 0, n = Parameters.Count; i < n; i++)
                LProject.Export_ToFileObjectParameter(LConfigurationIndex, i, aIniFile, (Parameter)Parameters[i]);

            for (int n = 1, LCount = ConstraintDocumentPaths.Count; n <= LCount; n++)
            {
                string LPath = ConstraintDocumentPaths[n - 1];
                aIniFile.WriteString(aSection, "ConstraintFilePath" + n.ToString(), LProject.GetSavePathForDocument(LPath));
            }
        }

        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);

            var LObject = aObject as Configuration;
            // Copying from itself is skipped, because clearing ConstraintGroups first would wipe
            // the source.
            if (LObject != null && ((object)aObject != (object)this))
            {
                ConstraintDocumentPaths.Assign(LObject.ConstraintDocumentPaths);
                fCompiledDeviceNames.Assign(LObject.fCompiledDeviceNames);
                fCompiledBoardNames.Assign(LObject.fCompiledBoardNames);
                dateRebuilt = LObject.dateRebuilt;
                dateModified = LObject.dateModified;
                Name = LObject.Name;

                ConstraintGroups.Clear();
                for (int i = 0, n = LObject.ConstraintGroups.Count; i < n; i++)
                {
                    // Groups are deep-cloned, so the two configurations do not share group
                    // objects.
                    ConstraintGroups.Add(((ConstraintGroup)LObject.ConstraintGroups[i]).Clone(null));
                }
                // Marking modified after the copy makes this copy report out of date, even though
                // dateModified was just copied.
                SetModified();
            }
        }

        public void SetModified()
        {
            dateModified = DateTime.Now;
        }

        public string GetTargetDeviceName()
        {
            // The first compiled device is returned. With several devices, which one this is
            // depends on the order of ConstraintGroups.
            if (fCompiledDeviceNames.Count > 0)
                return fCompiledDeviceNames[0];
            return String.Empty;
        }

        #endregion methods
    }
}
