/*
 * Collects the differences found between two compared sides and turns them into messages, reports,
 * tree views and engineering change orders. Each CreateDifferenceObject method builds one
 * Difference subclass for a kind and passes it to AddDifference. AddDifference drops it when the
 * owning project's check level rules it out, otherwise inserts it into Differences in comparer
 * order and, while ShowDifferences is set, registers it with HashToDifferenceMapper and posts a
 * message. Project1, Project2 and the connectives must be set through the interface setters before
 * the report, ECO and explore actions read them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using Melnotro.Dxp.Classes;

namespace Melnotro.WorkspaceManager.Differences
{
    internal partial class DifferenceManager : global::Differences.Interfaces.IDifferenceManager, global::Differences.Interfaces.IDifferenceManager2,
        Rt_TreeListAdapter.IExportableToTreeNode,
        Rt_TreeListAdapter.IExportableToListView,
        Rt_TreeListAdapter.IExportableToListViewEx
    {
        //.... Constructor/Destructor ....
        public DifferenceManager()
        {
            // Emptied before any difference is added, so entries registered before this manager
            // was built are dropped.
            HashToDifferenceMapper.Clear();

            this.Differences = new List<Difference>();
            // ShowDifferences starts true, so every accepted difference also posts a workspace
            // message until SetShowDifferences(false) is called.
            this.ShowDifferences = true;
            // Projects and connectives start null. Reports, ECO actions and exploring read
            // Project1 and Project2 directly, so the setters must fill them first.
            Project1 = null;
            Project2 = null;
            Connective1 = null;
            Connective2 = null;
            // This comparer decides the position at which AddDifference inserts each new
            // difference in the Differences list.
            this.differenceObjectsComparer = new DifferenceObjectsComparer();
        }

        //.... Private Constants ....
        private const  string Delimiter = "|";

        /// <summary>
        /// Cache shared by all instances; an empty value means the header line has not been built
        /// yet.
        /// </summary>
        private static string fieldDefinitionString = string.Empty;

        //.... Constant Definition ....
        private static  string FieldDefinitionString
        {
            get
            {
                // The built text is never empty, so the string is assembled on first use and later
                // reads return the cached value.
                if (string.IsNullOrEmpty(fieldDefinitionString))
                {
                    string STRING = "~String";
                    // Fifteen field definitions, each typed as a string, joined by the delimiter
                    // with none after the last. GetDifferencesReport writes this as the first
                    // line. Its rows begin with the project file name and end with the per-kind
                    // count, matching the first and last fields here.
                    fieldDefinitionString =
                                "Field=Project" + STRING + Delimiter +
                                "Field=Document1" + STRING + Delimiter +
                                "Field=Document2" + STRING + Delimiter +
                                "Field=DocumentKind1" + STRING + Delimiter +
                                "Field=DocumentKind2" + STRING + Delimiter +
                                "Field=DifferenceType" + STRING + Delimiter +
                                "Field=Object1" + STRING + Delimiter +
                                "Field=Object2" + STRING + Delimiter +
                                "Field=Decision" + STRING + Delimiter +
                                "Field=Verb" + STRING + Delimiter +
                                "Field=AffectedObject" + STRING + Delimiter +
                                "Field=Direction" + STRING + Delimiter +
                                "Field=AffectedDocument" + STRING + Delimiter +
                                "Field=FullAction" + STRING + Delimiter +
                                "Field=CountForKind" + STRING;
                }
                // Every caller gets the same cached string instance.
                return fieldDefinitionString;
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced. Clear empties it in place, so code
        /// holding the list sees the cleared contents rather than a stale copy.
        /// </summary>
        public List<Difference> Differences { get; }
        /// <summary>
        /// Handed to AddToSorted on every insert; DifferenceObjectsComparer defines the ordering by
        /// detail text, related-object count and related-object descriptors.
        /// </summary>
        private System.Collections.Generic.Comparer<Difference> differenceObjectsComparer = null;

        //.... Diferences ....
        public bool ShowDifferences { get; private set; }

        /// <summary>
        /// First project of the comparison. It feeds the change managers built by the ECO actions,
        /// the report file name and the differences panel used by exploring.
        /// </summary>
        public RT_Workspace.IProject Project1 { get; private set; }

        /// <summary>
        /// Second project; only passed on to the change managers and to NormalizePinSwaps.
        /// </summary>
        public RT_Workspace.IProject Project2 { get; private set; }

        /// <summary>
        /// Object compared on the first side. Its long descriptor becomes the first list-view
        /// column caption. When it is a schematic document, its sheet symbols are reported to
        /// analytics after ECO editing.
        /// </summary>
        public RT_Workspace.IDMObject Connective1 { get; private set; }

        /// <summary>
        /// Object compared on the second side; used the same way as Connective1 for the second
        /// column and for analytics.
        /// </summary>
        public RT_Workspace.IDMObject Connective2 { get; private set; }

        /// <summary>
        /// Decides whether a difference is kept, using the check level the owning project sets for
        /// its kind. A missing owner project keeps it, and so does any level other than Off and On.
        /// Off drops it. On drops it only when IsDifferenceInCaseOnly reports true. For example, a
        /// difference flagged as case-only is dropped under On but kept under any other non-Off
        /// level.
        /// </summary>
        private static bool IsDifferenceValidForProject(Difference aDifference)
        {
            //... Check the project's settings ....
            RT_Workspace.IProject ownerProject = GetOwnerProject(aDifference);
            if (ownerProject != null)
            {
                // The project's difference levels are read from the project itself.
                RT_Workspace.IProject projectProperties = ownerProject;
                // The level is looked up per difference kind, so one project can silence some
                // kinds and keep others.
                switch (projectProperties.DM_GetDifferenceLevel(aDifference.DifferenceKind))
                {
                    default:
                        return true;

                    case RT_Workspace.TDifferenceCheckLevel.eDifferenceCheck_Off:
                        return false;

                    case RT_Workspace.TDifferenceCheckLevel.eDifferenceCheck_On:
                        // Under On, a case-only difference is discarded; any other difference
                        // breaks out and reaches the final return true.
                        if (aDifference.IsDifferenceInCaseOnly())
                            return false;
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the project of the difference's owner document, or null when there is no owner
        /// document. IsDifferenceValidForProject treats null as keep.
        /// </summary>
        private static RT_Workspace.IProject GetOwnerProject(Difference aDifference)
        {
            if (aDifference.OwnerDocument != null)
            {
                return aDifference.OwnerDocument.DM_Project();
            }
            return null;
        }

        /// <summary>
        /// Chooses the Extra difference class for an object present on one side only, by that
        /// object's workspace kind. Any kind not listed returns null. The rule and system-design
        /// branches can also return null, so callers must check the result before adding it.
        /// </summary>
        private static ExtraObjectDifference DoCreateDifferenceObject_ExtraObject(RT_Workspace.IDocument aOwnerDocument, RT_Workspace.IDocument aDocument1, RT_Workspace.IDocument aDocument2, RT_Workspace.IDMObject aObjectInDocument1, RT_Workspace.IDMObject aObjectInDocument2)
        {
            // The object from the first document wins when both are given. If both are null, the
            // kind lookup below throws, so at least one must be set.
            RT_Workspace.IDMObject objectAvailable = aObjectInDocument1 ?? aObjectInDocument2;

            switch (objectAvailable.DM_ObjectKind())
            {
                default:
                    return null;

                // Each plain case pairs one Extra class with its own matching difference kind and
                // passes both documents and both objects through unchanged.
                case RT_Workspace.TWorkspaceObjectId.eIdPart:
                    return new Difference_ExtraComponent(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraComponent, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdNet:
                    return new Difference_ExtraNet(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraNet, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdNoConnect:
                    return new Difference_ExtraNoConnect(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraNoConnect, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdComponentClass:
                    return new Difference_ExtraComponentClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraComponentClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdNetClass:
                    return new Difference_ExtraNetClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraNetClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdDifferentialPair:
                    return new Difference_ExtraDifferentialPair(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraDifferentialPair, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdDifferentialPairClass:
                    return new Difference_ExtraDifferentialPairClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraDifferentialPairClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdChannelClass:
                    return new Difference_ExtraChannelClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraChannelClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdRoom:
                    return new Difference_ExtraRoomDefinition(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraRoomDefinition, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdHashedSCHObject:
                    return new Difference_ExtraSchematicObject(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSchematicObject, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdHashedPCBObject:
                    return new Difference_ExtraPcbObject(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraPcbObject, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdRule:
                    // Rules go through a filter on comparison options and constraint manager
                    // support, unlike the plain constructors around them.
                    return DifferenceManager.CreateDifference_ExtraRule(objectAvailable, aOwnerDocument, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdPinPair:
                    return new Difference_ExtraPinPair(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraPinPair, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdxSignalClass:
                    return new Difference_ExtraxSignalClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxSignalClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdxNet:
                    return new Difference_ExtraxNet(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxNet, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdxNetClass:
                    return new Difference_ExtraxNetClass(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxNetClass, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                // Logical schematic objects get the same class and kind as hashed schematic
                // objects, so both land in one report group.
                case RT_Workspace.TWorkspaceObjectId.eSchLogicalObject:
                    return new Difference_ExtraSchematicObject(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSchematicObject, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                // Likewise, logical PCB objects share the class and kind of hashed PCB objects.
                case RT_Workspace.TWorkspaceObjectId.ePcbSchLogicalObject:
                    return new Difference_ExtraPcbObject(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraPcbObject, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdClassCluster:
                    return new Difference_ExtraClassCluster(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraClassCluster, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdReuseBlock:
                    return new Difference_ExtraReuseBlock(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraReuseBlock, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                // Diagram modules and sheet ports share one construction path, which yields null
                // outside system-level design.
                case RT_Workspace.TWorkspaceObjectId.eIdSLDiagramModule:
                case RT_Workspace.TWorkspaceObjectId.eSchSheetPort:
                    return DifferenceManager.CreateDifference_ExtraSystemDesignModule(aOwnerDocument, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdSLDiagramConnection:
                    return DifferenceManager.CreateDifference_ExtraSystemDesignConnection(aOwnerDocument, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);

                case RT_Workspace.TWorkspaceObjectId.eIdSLDiagramPhysicalConnection:
                    return DifferenceManager.CreateDifference_ExtraSystemDesignPhysicalConnection(aOwnerDocument, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
            }
        }

        /// <summary>
        /// Builds an extra-rule difference only when the rule passes the comparison settings. The
        /// settings come from the project of aDocument1, not the owner document, so aDocument1 must
        /// be non-null. No project, or no rule comparison options, gives null. The rule is kept if
        /// a logical document defines it, if the options include all rules, or if the constraint
        /// manager supports it in the owner document's project.
        /// </summary>
        private static ExtraObjectDifference CreateDifference_ExtraRule(RT_Workspace.IDMObject aExtraObject, RT_Workspace.IDocument aOwnerDocument, RT_Workspace.IDocument aDocument1, RT_Workspace.IDocument aDocument2, RT_Workspace.IDMObject aObjectInDocument1, RT_Workspace.IDMObject aObjectInDocument2)
        {
            // Guards the cast to IRule below; a non-rule object yields null instead of an invalid
            // cast.
            if (aExtraObject.DM_ObjectKind() != RT_Workspace.TWorkspaceObjectId.eIdRule)
            {
                return null;
            }

            RT_Workspace.IProject owningProject = aDocument1.DM_Project();
            // The conditional skips the options lookup when the project is missing, so a null
            // project and missing options both end at the same null return.
            Comparators.Interfaces.IComparisonOption compareOption = owningProject == null ? null : Core.DMObjectHelper.GetComparisonOptions(owningProject, RT_Workspace.TWorkspaceObjectId.eIdRule);
            if (compareOption == null)
            {
                return null;
            }

            RT_Workspace.IRule ruleToCompare = (RT_Workspace.IRule)aExtraObject;
            // The three tests run in order and stop at the first true one, so the constraint
            // manager lookup runs only when the other two fail.
            if (Core.DMObjectHelper.GetDefinedByLogicalDocument(ruleToCompare) || compareOption.GetIncludeAllRules() || IsDifferenceValidForConstraintManager(ruleToCompare, aOwnerDocument))
            {
                return new Difference_ExtraRule(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraRule, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True only when the owner document has a project, that project uses the constraint
        /// manager flow, and the rule's kind and name are supported there.
        /// </summary>
        private static bool IsDifferenceValidForConstraintManager(RT_Workspace.IRule aExtraRule, RT_Workspace.IDocument aOwnerDocument)
        {
            RT_Workspace.IProject projectProperties = aOwnerDocument.DM_Project();
            // The rule kind passes through a byte before becoming a PCB rule kind, so only its low
            // eight bits carry over.
            return projectProperties != null &&
                    projectProperties.DM_ConstraintManagerFlow() &&
                    Core.RuleUtils.IsRuleSupportedByConstraintManager((RT_PCB.TRuleKind)(byte)aExtraRule.DM_RuleKind(), aExtraRule.DM_RuleName());
        }

        /// <summary>
        /// Returns a module difference only when the product runs system-level design. Otherwise it
        /// returns null and nothing is recorded for the object.
        /// </summary>
        private static ExtraObjectDifference CreateDifference_ExtraSystemDesignModule(RT_Workspace.IDocument aOwnerDocument, RT_Workspace.IDocument aDocument1, RT_Workspace.IDocument aDocument2, RT_Workspace.IDMObject aObjectInDocument1, RT_Workspace.IDMObject aObjectInDocument2)
        {
            if (Core.ProductFeatures.IsSystemLevelDesign)
            {
                return new Difference_ExtraSystemDesignModule(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignModule, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
            }
            return null;
        }

        /// <summary>
        /// Same feature gate as the module builder, for diagram connections.
        /// </summary>
        private static ExtraObjectDifference CreateDifference_ExtraSystemDesignConnection(RT_Workspace.IDocument aOwnerDocument, RT_Workspace.IDocument aDocument1, RT_Workspace.IDocument aDocument2, RT_Workspace.IDMObject aObjectInDocument1, RT_Workspace.IDMObject aObjectInDocument2)
        {
            if (Core.ProductFeatures.IsSystemLevelDesign)
            {
                return new Difference_ExtraSystemDesignConnection(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignConnection, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
            }
            return null;
        }

        /// <summary>
        /// Same feature gate again, for physical diagram connections.
        /// </summary>
        private static ExtraObjectDifference CreateDifference_ExtraSystemDesignPhysicalConnection(RT_Workspace.IDocument aOwnerDocument, RT_Workspace.IDocument aDocument1, RT_Workspace.IDocument aDocument2, RT_Workspace.IDMObject aObjectInDocument1, RT_Workspace.IDMObject aObjectInDocument2)
        {
            if (Core.ProductFeatures.IsSystemLevelDesign)
            {
                return new Difference_ExtraSystemDesignPhysicalConnection(aOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignPhysicalConnection, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2);
            }
            return null;
        }

        /// <summary>
        /// Falls back to an empty string when Connective1 is unset. The method is virtual, so a
        /// subclass can supply another caption.
        /// </summary>
        protected virtual string Connective1Description()
        {
            return Connective1?.DM_LongDescriptorString() ?? string.Empty;
        }

        /// <summary>
        /// Same fallback for Connective2; used for the second column caption.
        /// </summary>
        protected virtual string Connective2Description()
        {
            return Connective2?.DM_LongDescriptorString() ?? string.Empty;
        }

        //.... Operations ....
        private void ReportStatistics()
        {
            // Nothing is sent unless the monitor reports itself enabled. Each connective is then
            // checked separately, so one unsuitable side does not stop the other.
            RT_AnalyticsMonitorInterface.IAnalyticsMonitor analyticsMonitor = DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            if (!analyticsMonitor.GetEnabled())
                return;

            ReportSheetSymbols(analyticsMonitor, Connective1);
            ReportSheetSymbols(analyticsMonitor, Connective2);
        }

        private void ReportSheetSymbols(RT_AnalyticsMonitorInterface.IAnalyticsMonitor aMonitor, RT_Workspace.IDMObject aConnective)
        {
            // Skips a connective that is unset or is not a schematic document. Only schematic
            // documents are cast to IDocument and have their sheet symbols reported.
            if (aConnective == null)
                return;

            if (!Core.SchUtils.ObjectIdIsSchDocument(aConnective.DM_ObjectKind()))
                return;

            Core.DMObjectHelper.DifferenceManager_ReportSheetSymbols(aMonitor, (RT_Workspace.IDocument)aConnective);
        }

        /// <summary>
        /// Linear scan over every difference. Callers that loop over all kinds therefore do roughly
        /// kinds times differences work.
        /// </summary>
        private int CountDifferencesBy_Kind(RT_Workspace.TDifferenceKind aDifferenceKind)
        {
            int result = 0;
            foreach (Difference anItem in Differences)
            {
                if (anItem.DifferenceKind == aDifferenceKind)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Single entry point for every difference stored in this manager. A difference rejected by
        /// the project's check level is not stored, and the caller's variable is set to null. An
        /// accepted one is inserted with the comparer. Only while ShowDifferences is true is it
        /// also registered with HashToDifferenceMapper and announced in the messages panel; with it
        /// off, differences are still stored silently.
        /// </summary>
        private void AddDifference(ref Difference aDifference)
        {
            if (!IsDifferenceValidForProject(aDifference))
            {
                aDifference = null;
                return;
            }

            // Insertion happens before any message, so the difference is already in the list when
            // the message that refers to it appears.
            Differences.AddToSorted(aDifference, this.differenceObjectsComparer);

            if (this.ShowDifferences)
            {
                // The first object's image is preferred. An index of zero or less counts as none,
                // and the second object's image is used, so 0 and 5 give 5 while 3 and 5 give 3.
                int imageIndex = aDifference.Object1ImageIndex();
                if (imageIndex <= 0)
                {
                    imageIndex = aDifference.Object2ImageIndex();
                }

                // Registered before the message is posted, so the hash code written into the
                // message text already has a mapper entry.
                HashToDifferenceMapper.AddDifference(aDifference);

                int hashCode = ((object)aDifference).GetHashCode();
                String localizedText = "ShowDifference=" + hashCode; // Format string containing hash code
                // The bracketed type description is looked up per kind from the shared difference
                // service, the same text the tree and list exports use for group captions.
                String differenceTypeDescription = DifferenceServiceFactory.DifferenceService.GetDifferenceTypeDescription(aDifference.DifferenceKind);
                var message = EDP.GlobalVars.EDPWorkspace.DM_MessagesManager();

                // The message carries the kind description in brackets, the difference details,
                // the owner document name, the command text built from the hash code and the image
                // chosen above.
                message.AddMessage("[" + differenceTypeDescription + "]", aDifference.GetState_DifferenceDetails(),
                    "Comparator", aDifference.OwnerDocumentName(), "WorkspaceManager:View", localizedText, imageIndex, false, string.Empty, string.Empty);
            }
        }

        #region global::Differences.Interfaces.IDifferenceManager interface
        /// <summary>
        /// Returns this manager's hash code cast to IntPtr, an identity value rather than a memory
        /// address.
        /// </summary>
        public IntPtr ObjectAdress()
        {
            return (IntPtr)this.GetHashCode();
        }

        public RT_Workspace.IDMObject GetConnective1()
        {
            return Connective1;
        }

        public RT_Workspace.IDMObject GetConnective2()
        {
            return Connective2;
        }

        /// <summary>
        /// The project and connective setters assign with no checks. Differences already collected
        /// are not recalculated and keep the documents they were built with.
        /// </summary>
        public void SetConnective1(RT_Workspace.IDMObject argValue)
        {
            Connective1 = argValue;
        }

        public void SetConnective2(RT_Workspace.IDMObject argValue)
        {
            Connective2 = argValue;
        }

        public RT_Workspace.IProject GetProject1()
        {
            return Project1;
        }

        public RT_Workspace.IProject GetProject2()
        {
            return Project2;
        }

        public void SetProject1(RT_Workspace.IProject argValue)
        {
            Project1 = argValue;
        }

        public void SetProject2(RT_Workspace.IProject argValue)
        {
            Project2 = argValue;
        }

        public string GetConnective1Description()
        {
            return Connective1Description();
        }

        public string GetConnective2Description()
        {
            return Connective2Description();
        }

        public int GetDifferenceCount()
        {
            return Differences.Count;
        }

        /// <summary>
        /// The index follows the sorted order of Differences. An index outside zero to count minus
        /// one throws from the list indexer.
        /// </summary>
        public global::Differences.Interfaces.IDifference GetDifference(int argIndex)
        {
            return Differences[argIndex];
        }

        public bool GetShowDifferences()
        {
            return this.ShowDifferences;
        }

        public void SetShowDifferences(bool argValue)
        {
            this.ShowDifferences = argValue;
        }

        /// <summary>
        /// Empties only the list. HashToDifferenceMapper, the projects, the connectives and
        /// ShowDifferences keep their values.
        /// </summary>
        public void Clear()
        {
            Differences.Clear();
        }

        /// <summary>
        /// Counts differences whose SynchronizeAction is anything but eNoAction; every call rescans
        /// the whole list.
        /// </summary>
        public int GetActionCount()
        {
            int result = 0;
            foreach (Difference aDifference in Differences)
            {
                if (aDifference.SynchronizeAction() != DifferenceManagerTypes.SynchronizeAction.eNoAction)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Applies one decision to every difference, except that a difference for which it is not
        /// valid gets eUpdateNone. After the call, each difference holds either the requested
        /// decision or eUpdateNone.
        /// </summary>
        public void SetActionTo(global::Differences.Interfaces.TSynchronizeDecision argSynchronizeDecision)
        {
            foreach (Difference aDifference in Differences)
            {
                if (aDifference.IsActionValid(argSynchronizeDecision))
                {
                    aDifference.SynchronizeDecision = argSynchronizeDecision;
                }
                else
                {
                    aDifference.SynchronizeDecision = global::Differences.Interfaces.TSynchronizeDecision.eUpdateNone;
                }
            }
        }

        /// <summary>
        /// Builds ECOs for every difference that passes validation and opens the change manager's
        /// editing step. The change manager is created from Project1 and Project2 with the last
        /// flag true, unlike Action_PerformECOs. Pin swaps are normalised once all ECOs exist.
        /// Analytics are reported only when DoEditProperties returns true. The method returns true
        /// whatever happens.
        /// </summary>
        public bool Action_CreateECOs()
        {
            RT_Workspace.IChangeManager changeManager = DifferenceServiceFactory.DifferenceService
                    .GetChangeService()
                    .CreateChangeManager(Project1, Project2, null, true);

            foreach (Difference aDifference in Differences)
            {
                // Validation comes before creation, so a difference whose action fails validation
                // adds nothing to the change manager.
                if (aDifference.ECO_Action(RT_Workspace.TECO_Mode.eECO_ValidateAction)) // Hence "FIX" owner(OR source) for both documents
                {
                    aDifference.CreateECO(changeManager);
                }
            }

            // Runs once, after every difference has added its ECOs, so it works on the complete
            // set.
            changeManager.NormalizePinSwaps(Project1, Project2);

            // Statistics are sent only when the editing step returns true.
            if (changeManager.DoEditProperties())
            {
                this.ReportStatistics();
            }
            return true;
        }

        /// <summary>
        /// Uses the same collection loop as Action_CreateECOs, but with the last change-manager
        /// flag false and without pin-swap normalisation or statistics. It executes the changes
        /// directly, passes argQuiet through and returns the execution result.
        /// </summary>
        public bool Action_PerformECOs(bool argQuiet)
        {
            RT_Workspace.IChangeManager changeManager = DifferenceServiceFactory.DifferenceService
                    .GetChangeService()
                    .CreateChangeManager(Project1, Project2, null, false);

            foreach (Difference aDifference in Differences)
            {
                if (aDifference.ECO_Action(RT_Workspace.TECO_Mode.eECO_ValidateAction)) // Hence "FIX" owner(OR source) for both documents
                {
                    aDifference.CreateECO(changeManager);
                }
            }

            return changeManager.ExecuteChanges(argQuiet);
        }

        public string GetState_TreeDescriptorString()
        {
            // Fixed caption taken from the shared object strings table; it does not depend on the
            // differences held.
            return Core.WMBasicTypes.StringsForObjects[60];
        }

        /// <summary>
        /// Shows the difference management dialog for this manager and runs the chosen action. No
        /// action returns false. Report, ECO and explore each run their action and return true. Any
        /// other result also returns true without running anything.
        /// </summary>
        public bool DoEditProperties()
        {
            DialogManager.Interfaces.IWSM_DialogManager2 dlgManager = (DialogManager.Interfaces.IWSM_DialogManager2)(EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager());
            switch (dlgManager.RunDifferenceMangementForm(this))
            {
                case DialogManager.Interfaces.TDifferenceAnalyserResult.eDifferenceAnalyser_NoAction:
                    return false;
                case DialogManager.Interfaces.TDifferenceAnalyserResult.eDifferenceAnalyser_Report:
                    Action_ReportDifferences();
                    break;
                case DialogManager.Interfaces.TDifferenceAnalyserResult.eDifferenceAnalyser_ECO:
                    // The result of Action_CreateECOs is ignored; it always returns true.
                    Action_CreateECOs();
                    break;
                case DialogManager.Interfaces.TDifferenceAnalyserResult.eDifferenceAnalyser_Explore:
                    Action_ExploreDifferences();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Brings the differences panel forward for Project1 and rebuilds its tree. When the
        /// project gives no tree, the method stops after bringing the panel forward.
        /// </summary>
        public void Action_ExploreDifferences()
        {
            Core.DMObjectHelper.BringDifferencesPanelToFront(Project1);

            Rt_TreeListAdapter.ITree tree = Core.DMObjectHelper.GetProjectTreeViewDifferences(Project1);

            if (tree == null)
            {
                return;
            }

            // Export_ToTreeView clears the tree again and opens its own update block inside this
            // one. EndUpdate in finally runs even if the export throws.
            tree.BeginUpdate();
            try
            {
                tree.FreeNodesObject();
                tree.ClearNodes();
                Export_ToTreeView(tree, null);
            }
            finally
            {
                tree.EndUpdate();
            }
        }

        /// <summary>
        /// Writes the report data: the field header first, then one row per difference, grouped by
        /// kind in ascending kind order. Each row joins Project1's file name, the difference's
        /// report string and the total for its kind with the delimiter. For example, three
        /// differences of one kind give three rows, each ending with |3. Project1 must be set
        /// whenever any difference exists.
        /// </summary>
        public void GetDifferencesReport(RT_CommonInterfaces.IStrings argStrings)
        {
            argStrings.Add(FieldDefinitionString);
            // Kinds run from zero up to the last kind, so this relies on the enum
            // values being contiguous and starting at zero.
            for (RT_Workspace.TDifferenceKind aDifferenceKind = 0; aDifferenceKind <= RT_Workspace.TDifferenceKindConsts.Last; aDifferenceKind++)
            {
                // Counted once per kind before the inner loop, so every row of that kind carries
                // the same total.
                int totalKindCount = CountDifferencesBy_Kind(aDifferenceKind);

                foreach (Difference anItem in Differences)
                {
                    if (anItem.DifferenceKind == aDifferenceKind)
                    {
                        // Project1's file name is read again for every row.
                        argStrings.Add(Project1.DM_ProjectFileName() + Delimiter + anItem.GetState_ReportString() + Delimiter + totalKindCount);
                    }
                }
            }
        }
        #endregion

        #region global::Differences.Interfaces.IDifferenceManager2 interface
        /// <summary>
        /// Accepts only Difference instances. Anything else, including null, fails the as cast and
        /// is ignored without error.
        /// </summary>
        public void AddDifference(global::Differences.Interfaces.IDifference argDifference)
        {
            Difference theDifference = argDifference as Difference;
            if (theDifference != null)
            {
                AddDifference(ref theDifference);
            }
        }

        /// <summary>
        /// Change-type differences take their owner document from the first object, so
        /// argObjectInDocument1 must be non-null. The result still goes through AddDifference and
        /// may be dropped by the project's check level for this kind.
        /// </summary>
        public void CreateDifferenceObject_NetName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_NetName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_NetName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Same pattern: the owner comes from the first object, and the net colour kind's check
        /// level decides whether the difference is kept.
        /// </summary>
        public void CreateDifferenceObject_NetColor(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_NetColor(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_NetColor, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// The component comment change is filtered by its own kind's check level, so a project can
        /// silence comments while keeping other component changes.
        /// </summary>
        public void CreateDifferenceObject_ComponentComment(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentComment(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentComment, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Location changes follow the same owner and filtering rules as the other component
        /// builders.
        /// </summary>
        public void CreateDifferenceObject_ComponentLocation(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentLocation(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentLocation, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Designator changes; the case-only rule applies here as well when the project sets this
        /// kind's level to On.
        /// </summary>
        public void CreateDifferenceObject_ComponentDesignator(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentDesignator(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentDesignator, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Footprint changes are recorded under the footprint kind and filtered like the others.
        /// </summary>
        public void CreateDifferenceObject_ComponentFootprint(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentFootprint(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentFootprint, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Component kind changes follow the same owner-from-first-object rule.
        /// </summary>
        public void CreateDifferenceObject_ComponentKind(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentKind(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentKind, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Design item ID changes, filtered by their own kind's check level.
        /// </summary>
        public void CreateDifferenceObject_ComponentDesignItemID(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentDesignItemID(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentDesignItemID, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// The kind recorded is the general configurable-parameters kind, while the class built is
        /// the footprint-parameters one.
        /// </summary>
        public void CreateDifferenceObject_ConfigurableFootprintParameters(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ConfigurableFootprintParameters(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ConfigurableParameters, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Description changes, with the owner taken from the first object.
        /// </summary>
        public void CreateDifferenceObject_ComponentDescription(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentDescription(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentDescription, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Vault, item and revision GUID changes each use their own class and kind, so each can be
        /// filtered and grouped separately.
        /// </summary>
        public void CreateDifferenceObject_ComponentVaultGUID(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_VaultGUID(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentVaultGUID, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_ComponentItemGUID(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ItemGUID(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentItemGUID, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_ComponentRevisionGUID(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_RevisionGUID(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentRevisionGUID, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Library changes; grouped in reports under their own kind.
        /// </summary>
        public void CreateDifferenceObject_ComponentLibrary(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentLibrary(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentLibrary, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Managed library link changes are a kind separate from plain library changes.
        /// </summary>
        public void CreateDifferenceObject_ManagedComponentLibraryLink(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ManagedComponentLibraryLink(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ManagedComponentLibraryLink, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Room definition changes; extra rooms instead go through
        /// DoCreateDifferenceObject_ExtraObject.
        /// </summary>
        public void CreateDifferenceObject_RoomDefinition(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_RoomDefinition(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_RoomDefinition, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Class-name builders for component, net, differential-pair and channel classes follow
        /// this same shape with their own kinds.
        /// </summary>
        public void CreateDifferenceObject_ComponentClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_NetClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_NetClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_NetClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_DifferentialPairClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_DifferentialPairClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_DifferentialPairClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Positive and negative nets of a differential pair are recorded as two separate kinds.
        /// </summary>
        public void CreateDifferenceObject_DifferentialPairPositiveNet(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_DifferentialPairPositiveNet(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_DifferentialPairPositiveNet, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_DifferentialPairNegativeNet(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_DifferentialPairNegativeNet(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_DifferentialPairNegativeNet, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_ChannelClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChannelClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChannelClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Rule changes are not run through the comparison-options filter used for extra rules;
        /// only the project's check level applies.
        /// </summary>
        public void CreateDifferenceObject_Rule(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_Rule(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_Rule, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Recorded under the changed-schematic-object kind, the same kind the hierarchical
        /// schematic builders use.
        /// </summary>
        public void CreateDifferenceObject_SchematicObject(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_SchematicObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSchematicObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Recorded under the changed-PCB-object kind, shared with the hierarchical PCB builders.
        /// </summary>
        public void CreateDifferenceObject_PcbObject(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PcbObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedPcbObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Pin package length changes; the owner document again comes from the first object.
        /// </summary>
        public void CreateDifferenceObject_PinPackageLength(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PinPackageLength(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedPinPackageLength, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Class cluster name changes use the class-cluster class-name kind.
        /// </summary>
        public void CreateDifferenceObject_ClassClusterName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ClassClusterClassName(argObjectInDocument1.DM_OwnerDocument(), RT_Workspace.TDifferenceKind.eDifference_ClassClusterClassName,
                                                    argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Builds a difference for a member that sits in a parent on one side only, chosen by the
        /// member's kind. Any unlisted kind adds nothing. The object from document one decides the
        /// kind when both are given, and one of the two must be set. Parts, nets and pins choose
        /// their class through helpers that look at the documents, parents or feature flags.
        /// </summary>
        public void CreateDifferenceObject_ExtraMember(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1,
                            RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2,
                            RT_Workspace.IDMObject argParentOfObject1, RT_Workspace.IDMObject argParentOfObject2)
        {
            Difference theDifference = null;

            RT_Workspace.TWorkspaceObjectId extraObjectId = (argObjectInDocument1 ?? argObjectInDocument2).DM_ObjectKind();
            switch (extraObjectId)
            {
                // Footprint definitions are recorded as component-class members.
                case RT_Workspace.TWorkspaceObjectId.ePcbLibCompDef:
                    theDifference = new Difference_ExtraComponentClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraComponentClassMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdPart:
                    theDifference = DifferenceManager.CreateDifference_ExtraFullComponent(argOwnerDocument, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdNet:
                    theDifference = DifferenceManager.CreateDifference_ExtraNet(argOwnerDocument, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                // Differential pairs become differential-pair class members.
                case RT_Workspace.TWorkspaceObjectId.eIdDifferentialPair:
                    theDifference = new Difference_ExtraDifferentialPairClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraDifferentialPairClassMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdPin:
                    theDifference = DifferenceManager.CreateDifference_ExtraPin((argObjectInDocument1 ?? argObjectInDocument2), argOwnerDocument, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdParameter:
                    theDifference = new Difference_ExtraParameter(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraParameter,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                // Add-member, channel and channel-class-member objects all become channel class
                // members.
                case RT_Workspace.TWorkspaceObjectId.ePcbAddMember:
                case RT_Workspace.TWorkspaceObjectId.ePcbChannel:
                case RT_Workspace.TWorkspaceObjectId.ePcbChannelClassMember:
                    theDifference = new Difference_ExtraChannelClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraChannelClassMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                // Component classes, net classes and clusters found inside a parent all become
                // class-cluster members.
                case RT_Workspace.TWorkspaceObjectId.eIdComponentClass:
                case RT_Workspace.TWorkspaceObjectId.eIdNetClass:
                case RT_Workspace.TWorkspaceObjectId.eIdClassCluster:
                    theDifference = new Difference_ExtraClassClusterMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraClassClusterMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                // Pin pairs are recorded as xSignal class members.
                case RT_Workspace.TWorkspaceObjectId.eIdPinPair:
                    theDifference = new Difference_ExtraxSignalClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxSignalClassMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;

                case RT_Workspace.TWorkspaceObjectId.eIdxNet:
                    theDifference = new Difference_ExtraxNetClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxNetClassMember,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
                    break;
            }

            // Only a kind matched above reaches AddDifference; the project filter can still drop
            // it there.
            if (theDifference != null)
            {
                AddDifference(ref theDifference);
            }
        }

        /// <summary>
        /// A part counts as a system-design module connector when either document is a
        /// system-design document; otherwise it becomes a component class member. Either document
        /// may be null.
        /// </summary>
        private static ExtraMemberDifference CreateDifference_ExtraFullComponent(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDMObject argParentOfObject1, RT_Workspace.IDMObject argParentOfObject2)
        {
            if ((argDocument1 != null && argDocument1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign) ||
                (argDocument2 != null && argDocument2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign))
            {
                return new Difference_ExtraSystemDesignModuleConnector(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignModuleConnector,
                                   argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
            else
            {
                return new Difference_ExtraComponentClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraComponentClassMember,
                                    argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
        }

        /// <summary>
        /// A net whose parent on either side is an xNet becomes an xNet member; otherwise it
        /// becomes a net class member.
        /// </summary>
        private static ExtraMemberDifference CreateDifference_ExtraNet(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDMObject argParentOfObject1, RT_Workspace.IDMObject argParentOfObject2)
        {
            if ((argParentOfObject1 != null && argParentOfObject1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdxNet) ||
                (argParentOfObject2 != null && argParentOfObject2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdxNet))
            {
                return new Difference_ExtraxNetMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraxNetMember,
                                   argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
            else
            {
                return new Difference_ExtraNetClassMember(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraNetClassMember,
                                    argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
        }

        /// <summary>
        /// Three-way choice, checked in order. A diagram pin under system-level design becomes a
        /// module connector. Any other pin in a system-design document becomes a system-design
        /// extra pin. The rest become extra nodes. For example, a pin in a system-design document
        /// with system-level design off takes the second branch.
        /// </summary>
        private static ExtraMemberDifference CreateDifference_ExtraPin(RT_Workspace.IDMObject aExtraObject, RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDMObject argParentOfObject1, RT_Workspace.IDMObject argParentOfObject2)
        {
            if (Core.ProductFeatures.IsSystemLevelDesign && Core.DMObjectHelper.IsDiagramPin(aExtraObject))
            {
                return new Difference_ExtraSystemDesignModuleConnector(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignModuleConnector,
                                argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
            else if ((argDocument1 != null && argDocument1.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign) ||
                     (argDocument2 != null && argDocument2.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSystemDesign))
            {
                return new Difference_SystemDesignExtraPin(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignPin,
                               argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
            else
            {
                return new Difference_ExtraNode(argOwnerDocument, RT_Workspace.TDifferenceKind.eDifference_ExtraNode,
                                    argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            }
        }

        /// <summary>
        /// Parameter value and parameter type changes are separate kinds, each filtered on its own.
        /// </summary>
        public void CreateDifferenceObject_ParameterValue(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ParameterValue(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ParameterValue, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_ParameterType(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ParameterType(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ParameterType, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Module properties, module file name, functional block, connection and physical
        /// connection changes all use Difference_ChangedSystemDesignObject. They differ only in the
        /// kind passed.
        /// </summary>
        public void CreateDifferenceObject_SystemDesignModuleProperties(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChangedSystemDesignObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignModuleProperties, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_SystemDesignModuleFileName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChangedSystemDesignObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignModuleFileName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// System-design pin changes, pin swaps and pin net name changes each have their own class
        /// and kind.
        /// </summary>
        public void CreateDifferenceObject_SystemDesignPin(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_SystemDesignPin(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignPin, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_SystemDesignPinSwap(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PinSwap(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_SystemDesignPinSwap, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Despite its Extra name, this builder reads the owner from the first object like the
        /// change builders, so argObjectInDocument1 must be set.
        /// </summary>
        public void CreateDifferenceObject_ExtraSystemDesignPinInNet(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ExtraSystemDesignPinInNet(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignPinInNet, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_SystemDesignPinNetName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_SystemDesignPinNetName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignPinNetName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Unlike most change builders, this one takes the owner document as an argument instead of
        /// reading it from the first object.
        /// </summary>
        public void CreateDifferenceObject_SystemDesignFunctionalBlock(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChangedSystemDesignObject(argOwnerDocument,
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignFunctionalBlock, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Functional blocks present on one side only carry both parents, like the member builders,
        /// and are added directly without a kind lookup.
        /// </summary>
        public void CreateDifferenceObject_ExtraSystemDesignFunctionalBlock(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2,
                            RT_Workspace.IDMObject argParentOfObject1, RT_Workspace.IDMObject argParentOfObject2)
        {
            Difference theDifference = new Difference_ExtraSystemDesignFunctionalBlock(argOwnerDocument,
                                RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignFunctionalBlock, argDocument1, argDocument2,
                                argObjectInDocument1, argObjectInDocument2, argParentOfObject1, argParentOfObject2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_SystemDesignConnectionProperties(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChangedSystemDesignObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignConnection, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_SystemDesignPhysicalConnectionProperties(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ChangedSystemDesignObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSystemDesignPhysicalConnection, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Adds the extra object to the manager's own list when a class applies. A null from the
        /// factory means the kind is unsupported or filtered out, and nothing is added.
        /// </summary>
        public void CreateDifferenceObject_ExtraObject(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1,
                            RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2)
        {
            Difference theDifference = DoCreateDifferenceObject_ExtraObject(argOwnerDocument, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            if (theDifference != null)
            {
                AddDifference(ref theDifference);
            }
        }

        /// <summary>
        /// Same factory, but the result becomes a child of argOwnerDifference instead of entering
        /// Differences. It therefore skips the project check-level filter and posts no message.
        /// </summary>
        public void CreateDifferenceObject_ExtraObject_2(global::Differences.Interfaces.IDifference_HierarchicalObject argOwnerDifference, RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1,
                            RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2)
        {
            ExtraObjectDifference theDifference = DoCreateDifferenceObject_ExtraObject(argOwnerDocument, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            if (theDifference != null)
            {
                argOwnerDifference.AddChildDifference(theDifference);
            }
        }

        /// <summary>
        /// Creates a hierarchical PCB difference, adds it to the list and returns it so the caller
        /// can attach children. The object is returned even when the project check level keeps it
        /// out of the list.
        /// </summary>
        public global::Differences.Interfaces.IDifference_HierarchicalPCBObject CreateDifferenceObject_HierarchicalPCBObject(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference_HierarchicalPCBObject theDifference = new Difference_HierarchicalPCBObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedPcbObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            // Without ref, this call resolves to the interface overload, which type-checks before
            // the usual filtering.
            AddDifference((Difference)theDifference);

            return theDifference;
        }

        /// <summary>
        /// Attaches the new difference to argOwnerDifference only. It never enters Differences, is
        /// not filtered and posts no message.
        /// </summary>
        public global::Differences.Interfaces.IDifference_HierarchicalPCBObject CreateDifferenceObject_HierarchicalPCBObject_2(global::Differences.Interfaces.IDifference_HierarchicalObject argOwnerDifference, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference_HierarchicalPCBObject theDifference = new Difference_HierarchicalPCBObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedPcbObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            argOwnerDifference.AddChildDifference(theDifference);

            return theDifference;
        }

        /// <summary>
        /// Schematic counterpart of the hierarchical PCB builder: added to the list, yet returned
        /// even if filtered out.
        /// </summary>
        public global::Differences.Interfaces.IDifference_HierarchicalSCHObject CreateDifferenceObject_HierarchicalSCHObject(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference_HierarchicalSCHObject theDifference = new Difference_HierarchicalSCHObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSchematicObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference((Difference)theDifference);

            return theDifference;
        }

        /// <summary>
        /// Schematic counterpart of the child-only PCB builder.
        /// </summary>
        public global::Differences.Interfaces.IDifference_HierarchicalSCHObject CreateDifferenceObject_HierarchicalSCHObject_2(global::Differences.Interfaces.IDifference_HierarchicalObject argOwnerDifference, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference_HierarchicalSCHObject theDifference = new Difference_HierarchicalSCHObject(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedSchematicObject, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            argOwnerDifference.AddChildDifference(theDifference);

            return theDifference;
        }

        /// <summary>
        /// Wraps a collection of parameter changes into one difference. Each item is cast to
        /// IComponentParametersChange, and an item of another type becomes a null entry. The list
        /// therefore has exactly argChanges.GetCount() entries, in the same order.
        /// </summary>
        public void CreateDifferenceObject_ComponentParameters(RT_CommonInterfaces.IInterfaces argChanges,
                            RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2,
                            RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            List<global::Differences.Interfaces.IComponentParametersChange> comparameters = new
                        List<global::Differences.Interfaces.IComponentParametersChange>();

            int argCount = argChanges.GetCount();
            for (int argIndex = 0; argIndex < argCount; argIndex++)
            {
                comparameters.Add(argChanges.GetItem(argIndex) as global::Differences.Interfaces.IComponentParametersChange);
            }

            // This constructor takes no kind argument, unlike the other builders.
            Difference theDifference = new Difference_ComponentParameters(argObjectInDocument1.DM_OwnerDocument(), comparameters, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Pin propagation delay changes; same owner rule as the pin package length builder.
        /// </summary>
        public void CreateDifferenceObject_PinPropagationDelay(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PinPropagationDelay(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangedPinPropagationDelay, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Clearance matrix changes, recorded under their own kind.
        /// </summary>
        public void CreateDifferenceObject_ClearancesMatrix(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ClearancesMatrix(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ClearancesMatrix, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Pin pair names, xSignal class names, xNet names and xNet class names each get their own
        /// class and kind, with the owner taken from the first object.
        /// </summary>
        public void CreateDifferenceObject_PinPairName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PinPairName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_PinPairName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_xSignalClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_xSignalClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_xSignalClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_xNetName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_xNetName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_xNetName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_xNetClassName(RT_Workspace.IDMObject argObjectInDocument1,
                            RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_xNetClassName(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_xNetClassName, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Simulation model and pin function changes follow the same owner-from-first-object rule.
        /// </summary>
        public void CreateDifferenceObject_ComponentSimulationModel(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ComponentSimulationModel(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ComponentSimulationModel, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        public void CreateDifferenceObject_PinFunctions(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_PinFunctions(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_PinFunctions, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Reuse block dissolving and reuse block item revision changes are separate kinds.
        /// </summary>
        public void CreateDifferenceObject_ReuseBlockDissolved(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            Difference theDifference = new Difference_ReuseBlockDissolved(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ReuseBlockDissolved, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// Goes through the interface overload, so the type check in AddDifference(IDifference)
        /// runs before the usual filtering.
        /// </summary>
        public void CreateDifferenceObject_ConstraintManagerData(RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_ConstraintManagerData(argObjectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ChangeConstraintManagerData, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(theDifference);
        }

        /// <summary>
        /// Takes the owner document explicitly, since the object may exist on one side only; also
        /// added through the interface overload.
        /// </summary>
        public void CreateDifferenceObject_ExtraConstraintManagerData(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2)
        {
            Difference theDifference = new Difference_ExtraConstraintManagerData(argOwnerDocument,
                                RT_Workspace.TDifferenceKind.eDifference_ExtraConstraintManagerData, argDocument1, argDocument2, argObjectInDocument1, argObjectInDocument2);
            AddDifference(theDifference);
        }

        public void CreateDifferenceObject_ReuseBlockItemRevisionId(RT_Workspace.IDMObject objectInDocument1, RT_Workspace.IDMObject objectInDocument2, RT_Workspace.IDocument document1, RT_Workspace.IDocument document2)
        {
            Difference theDifference = new Difference_ReuseBlockItemRevisionId(objectInDocument1.DM_OwnerDocument(),
                                RT_Workspace.TDifferenceKind.eDifference_ReuseBlockItemRevisionId, document1, document2, objectInDocument1, objectInDocument2);
            AddDifference(ref theDifference);
        }

        /// <summary>
        /// The system-design definition builders and the harness builder below take an explicit
        /// owner document and add through the interface overload.
        /// </summary>
        public void CreateDifferenceObject_SystemDesignDefinitionComponent(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_SystemDesignDefinitionComponent(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_SystemDesignDefinitionComponent,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        /// <summary>
        /// Extra definition components are added to the list directly, not as children of another
        /// difference.
        /// </summary>
        public void CreateDifferenceObject_ExtraSystemDesignDefinitionComponent(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_ExtraSystemDesignDefinitionComponent(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignDefinitionComponent,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        public void CreateDifferenceObject_SystemDesignDefinitionConnection(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_SystemDesignDefinitionConnection(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_SystemDesignDefinitionConnection,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        public void CreateDifferenceObject_ExtraSystemDesignDefinitionConnection(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_ExtraSystemDesignDefinitionConnection(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_ExtraSystemDesignDefinitionConnection,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        public void CreateDifferenceObject_SystemDesignDefinitionEntry(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_SystemDesignDefinitionEntry(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_SystemDesignDefinitionEntry,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        /// <summary>
        /// Harness component differences follow the same explicit-owner path as the definition
        /// builders.
        /// </summary>
        public void CreateDifferenceObject_HarnessComponent(RT_Workspace.IDocument argOwnerDocument, RT_Workspace.IDMObject argObjectInDocument1, RT_Workspace.IDMObject argObjectInDocument2, RT_Workspace.IDocument argDocument1, RT_Workspace.IDocument argDocument2)
        {
            global::Differences.Interfaces.IDifference theDifference = new Difference_HarnessComponent(
                    argOwnerDocument,
                    RT_Workspace.TDifferenceKind.eDifference_HarnessComponent,
                    argDocument1,
                    argDocument2,
                    argObjectInDocument1,
                    argObjectInDocument2);

            AddDifference(theDifference);
        }

        /// <summary>
        /// Checks whether every difference supports an action. Each one that fails validation has
        /// its decision reset to eUpdateNone. The loop visits every difference rather than stopping
        /// at the first failure, and returns false if any failed. An empty list returns true.
        /// </summary>
        public bool CheckSupportForActions()
        {
            // Initialize to support actions
            bool result = true;

            // Else check all differences
            foreach (Difference aDifference in Differences)
            {
                if (!aDifference.ECO_Action(RT_Workspace.TECO_Mode.eECO_ValidateAction))
                {
                    aDifference.SynchronizeDecision = global::Differences.Interfaces.TSynchronizeDecision.eUpdateNone;
                    result = false;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Writes the report data to a new temporary file and opens the report preview on it. The
        /// preview gets Project1's full path with a .DIF extension and the DifferencesReport
        /// template from the Templates folder beside the running executable, so Project1 must be
        /// set.
        /// </summary>
        public void Action_ReportDifferences()
        {
            //Create the stringlist with differences data
            string tempFilename = Path.GetTempFileName();

            // The data file is complete before the preview form is given its name.
            CreateDataFileForReport(tempFilename);

            //Run the Preview form
            EDP.ReportUtils.RunReportPreviewForm(IntPtr.Zero, Path.ChangeExtension(Project1.DM_ProjectFullPath(), ".DIF"),
                                        Path.Combine(
                                            DXP.RtUtils.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName),
                                            @"Templates\DifferencesReport.rtm"),
                                        tempFilename);
        }

        /// <summary>
        /// Fills a string list through GetDifferencesReport and saves it as UTF-8 to the given
        /// file, replacing the empty temporary file.
        /// </summary>
        private void CreateDataFileForReport(string aFileName)
        {
            var stringList = new DXP.ADStrings(); //IStrings
            GetDifferencesReport(stringList);
            DXP.Utils.FileOwnershipSaveStringsToFile(stringList, aFileName, System.Text.Encoding.UTF8);
        }

#region IExportableToTreeNode 'd' interface (for Differences)
        /// <summary>
        /// Rebuilds argTree with one root counting all differences, one child per kind that has
        /// any, and each difference exported under its kind. For example, three differences of one
        /// kind and two of another give a root ending in (5) and two children ending in (3) and
        /// (2). Kinds with no differences get no node. Returns the root node.
        /// </summary>
        public Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree argTree, Rt_TreeListAdapter.ITreeNode argNode)
        {
            Rt_TreeListAdapter.ITreeNode rootNode;

            argTree.BeginUpdate();
            try
            {
                // The tree is emptied before anything is added, so repeated calls rebuild the tree
                // rather than append to it.
                argTree.FreeNodesObject();
                argTree.ClearNodes();

                rootNode = Core.TreeListUtils.AddTreeNode(argTree, argNode, "Differences Detected(" + Differences.Count + ")", 8, null);

                // Each kind is counted first, so empty kinds are skipped before any node is made
                // for them.
                for (RT_Workspace.TDifferenceKind aDifferenceKind = 0, stop = RT_Workspace.TDifferenceKindConsts.Last; aDifferenceKind <= stop; aDifferenceKind++)
                {
                    var differenceCount = CountDifferencesBy_Kind(aDifferenceKind);
                    if (differenceCount == 0)
                        continue;

                    var name = DifferenceServiceFactory.DifferenceService.GetDifferenceTypeDescription(aDifferenceKind);
                    var parent = Core.TreeListUtils.AddTreeNode(argTree, rootNode, name + "(" + differenceCount + ")", 8, null);

                    foreach (Difference aDifference in Differences)
                    {
                        if (aDifference.DifferenceKind == aDifferenceKind)
                        {
                            // Each difference adds its own nodes under the kind's node.
                            aDifference.Export_ToTreeView(argTree, parent);
                        }
                    }

                    parent.Expand(false);
                }

                rootNode.Expand(false);
            }
            finally
            {
                argTree.EndUpdate();
            }

            return rootNode;
        }

#endregion

#region IExportableToListView interface
        /// <summary>
        /// Fills argTree as a two-level list. Each non-empty kind gets one row holding this manager
        /// as data and the kind's description with its count in column 1. Each difference of that
        /// kind gets a child row below it. ConfigureTreeList clears the tree and sets the column
        /// captions first.
        /// </summary>
        public void Export_ToListView(Rt_TreeListAdapter.ITree argTree)
        {
            this.ConfigureTreeList(argTree);

            argTree.BeginUpdate();
            try
            {
                // Uses the same ascending kind order as the report and tree view, so groups appear
                // in the same sequence everywhere.
                for (RT_Workspace.TDifferenceKind aDifferenceKind = 0; aDifferenceKind <= RT_Workspace.TDifferenceKindConsts.Last; aDifferenceKind++)
                {
                    var differenceCount = CountDifferencesBy_Kind(aDifferenceKind);
                    if (differenceCount == 0)
                        continue;

                    var parent = argTree.Add();
                    // The group row points back at this manager; each child row is filled by its
                    // difference.
                    parent.SetData(this);
                    parent.SetString(1, DifferenceServiceFactory.DifferenceService.GetDifferenceTypeDescription(aDifferenceKind) + "(" + differenceCount + ")");
                    parent.SetImageIndex(8);
                    parent.SetSelectedIndex(8);

                    foreach (Difference aDifference in Differences)
                    {
                        if (aDifference.DifferenceKind != aDifferenceKind)
                            continue;

                        var child = parent.AddChild();
                        aDifference.Export_ToTreeListItem(argTree, child);
                    }

                    parent.Expand(true);
                }
            }
            finally
            {
                argTree.EndUpdate();
            }
        }
#endregion

#region IExportableToListViewEx interface
        /// <summary>
        /// Refreshes the rows already shown without clearing, adding or removing any. Each
        /// difference rewrites its own LinkNode, so that node must already point at a row in
        /// argTree.
        /// </summary>
        public void Export_ToTreeList_UpdateOnly(Rt_TreeListAdapter.ITree argTree)
        {
            argTree.BeginUpdate();
            try
            {
                foreach (var difference in Differences)
                {
                    // Use direct linking mechanism instead of possibly differing nodes and collapsing state
                    difference.Export_ToTreeListItem(argTree, difference.LinkNode);
                }
            }
            finally
            {
                argTree.EndUpdate();
            }
        }
#endregion

        /// <summary>
        /// Empties the tree and sets columns 1 and 2 to the two connective descriptions, which are
        /// empty when a connective is unset. It runs in its own update block before
        /// Export_ToListView fills the rows.
        /// </summary>
        private void ConfigureTreeList(Rt_TreeListAdapter.ITree aTree)
        {
            aTree.BeginUpdate();
            try
            {
                aTree.FreeNodesObject();
                aTree.ClearNodes();
                aTree.SetColumnCaption(1, Connective1Description());
                aTree.SetColumnCaption(2, Connective2Description());
            }
            finally
            {
                aTree.EndUpdate();
            }
        }
    }
}
