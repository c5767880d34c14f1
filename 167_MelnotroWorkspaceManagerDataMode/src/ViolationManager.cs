/*
 * Keeps one project's list of compiler violations, sorted by CompareViolations, and mirrors them
 * into the workspace messages panel. AddViolation drops repeats and kinds that do not fit the
 * project kind, stores the violation under the write lock, stamps it and, when DisplayMessages is
 * set, posts it through AddMessageFromViolation. AddMessageFromViolation builds the message text,
 * the details tree and the suppression parameters. The Remove methods drop entries by document,
 * kind or compilation stage, and the count and level queries read the list back. ViolationRecord
 * snapshots a connective's display data so a violation's related objects keep their text and can
 * tell whether their net suppresses the error.
 */
using System;
using System.Threading;
using DXP;
using static DXP.Types;
using EDP;
using EDP.Classes;
using MessagesMgr;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;
using static RT_ClientServerInterface.Consts;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ViolationManager : AbstractObject
    {
        /// <summary>
        /// Sorted by CompareViolations. The list is created to accept duplicates, so repeats are
        /// kept out only by the Find check in AddViolation.
        /// </summary>
        private ConnectiveList fErrors;
        /// <summary>
        /// Static, so every ViolationManager shares this one lock. Recursion support lets a method
        /// that holds the write lock, such as RemoveViolationsBySheet, call Errors, which takes the
        /// read lock on the same thread.
        /// </summary>
        private static ReaderWriterLockSlim fErrorsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Marker image indices looked up by the integer value of a violation's error level in
        /// AddMessageFromViolation. The four entries cover level values 0 to 3.
        /// </summary>
        public static readonly int[] ErrorLevelMarkerImages = new int[]
        { 71, 72, 73, 74 };

        /// <summary>
        /// Orders connectives by object kind string, then by tree descriptor string, both with the
        /// alphanumeric comparator. It is used to sort related-object lists and to compare them
        /// pair by pair.
        /// </summary>
        private static int CompareConnectives(Connective aConnective1, Connective aConnective2)
        {
            int result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                     aConnective1.GetState_ObjectKindString(),
                     aConnective2.GetState_ObjectKindString());

            if (result == 0)
            {
                result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(
                    aConnective1.GetState_TreeDescriptorString(),
                    aConnective2.GetState_TreeDescriptorString());
            }

            return result;
        }

        /// <summary>
        /// Sort order for fErrors: detail text, then error kind, then error level, then related
        /// objects. A result of zero means the two violations count as equal. If either argument is
        /// null, the result is zero.
        /// </summary>
        private static int CompareViolations(object error1, object error2)
        {
            // Compares two related-object lists regardless of their order. Different counts decide
            // first, so 2 items against 3 gives -1. Equal counts are compared item by item after
            // sorting, so [A, B] and [B, A] compare equal. A null list on either side counts as
            // equal.
            int CompareRelatedObjects(ConnectiveList aList1, ConnectiveList aList2)
            {
                if (aList1 == null || aList2 == null)
                {
                    return 0;
                }

                int result = aList1.Count - aList2.Count;
                if (result != 0)
                {
                    return result;
                }
                // Sorting happens on the new lists, not on aList1 and aList2, so the violations'
                // own RelatedObjects order is left alone.
                ConnectiveList tempList1 = new ConnectiveList(aList1);
                ConnectiveList tempList2 = new ConnectiveList(aList2);

                tempList1.Sort((p1, p2) => CompareConnectives((Connective)p1, (Connective)p2));

                tempList2.Sort((p1, p2) => CompareConnectives((Connective)p1, (Connective)p2));

                // The counts are equal here, so both sorted lists share one bound. The first pair
                // that differs decides.
                for (int i = 0, loopTo = tempList1.Count; i < loopTo; i++)
                {
                    result = CompareConnectives((Connective)tempList1[i], (Connective)tempList2[i]);
                    if (result != 0)
                    {
                        break;
                    }
                }

                return result;
            }

            Violation error1_ = (Violation)error1;
            Violation error2_ = (Violation)error2;
            int result = 0;
            if (error1_ != null && error2_ != null)
            {
                result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(error1_.ErrorDetails, error2_.ErrorDetails);
                if (result == 0)
                {
                    result = (int)error1_.ErrorKind - (int)error2_.ErrorKind;
                }

                if (result == 0)
                {
                    result = (int)error1_.ErrorLevel() - (int)error2_.ErrorLevel();
                }

                if (result == 0)
                {
                    result = CompareRelatedObjects(error1_.RelatedObjects,
                                                   error2_.RelatedObjects);
                }

                // When every other key ties, two duplicate-net violations still compare as 1. The
                // comparer therefore never reports two of them as equal.
                if (result == 0 && error1_.ErrorKind == TErrorKind.eDuplicateNets && error2_.ErrorKind == TErrorKind.eDuplicateNets)
                {
                    result = 1;
                }
            }

            return result;
        }
        /// <summary>
        /// When false, AddViolation stores violations without posting messages.
        /// ExportToMessagesPanel does not check this flag.
        /// </summary>
        public bool DisplayMessages { get; set; }

        public Connective Project { get; private set; }

        /// <summary>
        /// Copied onto every violation that AddViolation accepts.
        /// </summary>
        public string Stamp { get; private set; }

        /// <summary>
        /// The project's ObjectKind decides which error kinds AddViolation accepts. Its
        /// ReportSuppressedErrorsInMessages setting decides whether suppressed violations are
        /// posted. Messages are shown by default.
        /// </summary>
        public ViolationManager(Connective aProject) : base(null)
        {
            Project = aProject;
            fErrors = new ConnectiveList(null, CompareViolations, TDuplicates.dupAccept, 10, 50);
            DisplayMessages = true;
        }

        /// <summary>
        /// Returns true only when the violation was stored. A null violation, one the list already
        /// finds, or a kind not legal for the project kind each returns false, and none of them is
        /// stamped or posted.
        /// </summary>
        public bool AddViolation(Violation violation)
        {
            if (violation == null)
            {
                return false;
            }

            bool result = false;
            // Find and Add run under one write lock, so another AddViolation call cannot insert
            // the same violation between the check and the add.
            fErrorsLock.EnterWriteLock();
            try
            {
                int aIndex = 0;
                if (fErrors.Find(violation, ref aIndex))
                {
                    // Returning inside try still releases the lock through finally.
                    return result;
                }

                if (!ErrorIsLegalForProjectKind(violation.ErrorKind, Project.ObjectKind))
                {
                    return result;
                }

                result = true;
                fErrors.Add(violation);
            }
            finally
            {
                fErrorsLock.ExitWriteLock();
            }

            // Stamping and posting happen after the lock is released, so the messages manager is
            // called without the write lock held.
            violation.Stamp = Stamp;
            if (!DisplayMessages)
            {
                return result;
            }

            AddMessageFromViolation(violation);
            return result;
        }

        /// <summary>
        /// Empties the list through FreeAll. Messages already in the panel are not cleared here.
        /// </summary>
        public void Clear()
        {
            fErrors.FreeAll();
        }

        public int ErrorsCount
        {
            get
            {
                fErrorsLock.EnterReadLock();
                try
                {
                    return fErrors.Count;
                }
                finally
                {
                    fErrorsLock.ExitReadLock();
                }
            }
        }

        /// <summary>
        /// Read-locked access by position in the sorted order. Range checking is left to the list.
        /// </summary>
        public Violation Errors(int index)
        {
            fErrorsLock.EnterReadLock();
            try
            {
                return (Violation)fErrors[index];
            }
            finally
            {
                fErrorsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Replaces everything in the workspace messages panel with one message per stored
        /// violation. AddMessageFromViolation still skips no-report violations, and suppressed ones
        /// the project does not report.
        /// </summary>
        public void ExportToMessagesPanel()
        {
            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().ClearMessages();
            for (int loopTo = fErrors.Count, errorIndex = 0; errorIndex < loopTo; errorIndex++)
            {
                AddMessageFromViolation(Errors(errorIndex));
            }
        }

        /// <summary>
        /// Builds one messages-panel entry. Suppressed violations get a fixed image, a
        /// "(Suppressed)" suffix and empty variation and suppression data. Other violations get the
        /// level marker image, the Sch:PlaceNoERC variation and the parameters from
        /// SetParametersToSuppressViolation. With related objects, the message cross-probes to the
        /// first one and carries a details tree. Without them, it points back to the violation
        /// itself and has no details.
        /// </summary>
        protected void AddMessageFromViolation(Violation violation)
        {
            IDXPMessageSubItem violItem;
            if (violation == null)
            {
                return;
            }

            if (violation.ErrorLevel() == TErrorLevel.eErrorLevelNoReport)
            {
                return;
            }

            IObjectMapper objectMapper = EDP.GlobalVars.EDPWorkspace as IObjectMapper;
            string msgClass10, msgText;
            int imageIndex;
            string variation = string.Empty;
            string did = string.Empty;
            if (violation.Suppressed)
            {
                // Suppressed violations are posted only when the project asks for them.
                if (!((Project)Project).ReportSuppressedErrorsInMessages)
                {
                    return;
                }

                msgClass10 = "[Suppressed " + RT_ClientServerInterface.Consts.cErrorLevelStrings[violation.ErrorLevel()] + "]";
                msgText = violation.ErrorDetails + " (Suppressed)";
                imageIndex = 259;
            }
            else
            {
                msgClass10 = "[" + RT_ClientServerInterface.Consts.cErrorLevelStrings[violation.ErrorLevel()] + "]";
                msgText = violation.ErrorDetails;
                imageIndex = ErrorLevelMarkerImages[(int)violation.ErrorLevel()];
                variation = "Sch:PlaceNoERC";
                SetParametersToSuppressViolation(violation, out did);
            }

            string msgSource = "Compiler";
            string fileName = violation.GetState_OwnerDocumentName();
            string viewKind = "WorkspaceManager:View";
            string viewData;
            IDXPMessageItemDetails messageDetails;
            // The cast takes related object 0 to be a ViolationRecord. Its ConnectiveHandle, not
            // the record, is registered with the object mapper, so cross-probing reaches the live
            // object.
            if (violation.RelatedObjects.Count > 0)
            {
                BasicUtils.ObjectSupports<IDMObject>(((ViolationRecord)violation.RelatedObjects[0]).ConnectiveHandle, out IDMObject dmObject);
                viewData = "CrossProbeConnective=" + objectMapper.Add(dmObject);
            }
            else
            {
                // With nothing to cross-probe, the violation's own mapper id is put in the view
                // data.
                BasicUtils.ObjectSupports<IViolation>(violation, out IViolation violationIntf);
                viewData = "ShowError=" + objectMapper.Add(violationIntf);
            }
            if (violation.RelatedObjects.Count > 0)
            {
                messageDetails = new MessageItemDetails();
                // The root sub-item repeats the violation text. Each related object is nested
                // under this sub-item rather than under the root.
                violItem = new MessageSubItem(violation.ErrorDetails, violation.ImageIndex(), string.Empty, string.Empty);
                ((IDXPMessageSubItemSet)messageDetails.GetRootItem()).AddItem(violItem);

                // Entries that are not ViolationRecord are skipped, so they get no child item.
                violation.RelatedObjects.ForEach(item =>
                {
                    ViolationRecord record = item as ViolationRecord;
                    if (record == null)
                    {
                        return;
                    }

                    BasicUtils.ObjectSupports<IDMObject>(record.ConnectiveHandle, out IDMObject recordObject);
                    MessageSubItem newItem = new MessageSubItem(record.GetState_TreeDescriptorString(), record.ImageIndex(), viewKind,
                                                                "CrossProbeConnective=" + objectMapper.Add(recordObject));
                    ((IDXPMessageSubItemSet)violItem).AddItem(newItem);
                });
            }
            else
            {
                messageDetails = null;
            }

            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager()
                .AddMessage2(msgClass10, msgText, msgSource, fileName, viewKind,
                             viewData, imageIndex, false, variation, did, messageDetails);
        }

        /// <summary>
        /// Removes violations whose OwnerDocument is the given document. Entries are set to null
        /// rather than removed, so the loop bound and later indices stay valid. Pack runs once at
        /// the end.
        /// </summary>
        public void RemoveViolationsBySheet(Connective aDocument)
        {
            fErrorsLock.EnterWriteLock();
            try
            {
                for (int loopTo = fErrors.Count, errorIndex = 0; errorIndex < loopTo; errorIndex++)
                {
                    if (Errors(errorIndex).OwnerDocument == aDocument)
                    {
                        fErrors[errorIndex] = null;
                    }
                }

                fErrors.Pack();
            }
            finally
            {
                fErrorsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Removes every violation whose kind is in the set. It uses the same null-then-Pack
        /// pattern as RemoveViolationsBySheet.
        /// </summary>
        public void RemoveViolationsByErrorKinds(TErrorKindSet aErrorKinds)
        {
            for (int loopTo = fErrors.Count, errorIndex = 0; errorIndex < loopTo; errorIndex++)
            {
                Violation violation = Errors(errorIndex);
                if (aErrorKinds.ContainsValue(violation.ErrorKind))
                {
                    fErrors[errorIndex] = null;
                }
            }

            fErrors.Pack();
        }

        /// <summary>
        /// Removes violations from one compilation stage. It uses the same null-then-Pack pattern.
        /// </summary>
        public void RemoveViolationsByCompilationStage(TCompilationStage compilationStage)
        {
            for (int loopTo = fErrors.Count, errorIndex = 0; errorIndex < loopTo; errorIndex++)
            {
                if (Errors(errorIndex).CompilationStage == compilationStage)
                {
                    fErrors[errorIndex] = null;
                }
            }

            fErrors.Pack();
        }

        /// <summary>
        /// Matches on Document rather than OwnerDocument and counts the entries it nulls. Pack is
        /// called only when at least one entry was removed. Returns the count, which is 0 when
        /// nothing matched.
        /// </summary>
        public int RemoveViolationsForDocument(Connective aDocument)
        {
            int removed = 0;
            for (int loopTo = fErrors.Count, errorIndex = 0; errorIndex < loopTo; errorIndex++)
            {
                if (Errors(errorIndex).Document == aDocument)
                {
                    removed++;
                    fErrors[errorIndex] = null;
                }
            }

            if (removed > 0)
            {
                fErrors.Pack();
            }

            return removed;
        }

        /// <summary>
        /// Counts unsuppressed violations with exactly this stage and level. Entries that are not
        /// Violation are skipped.
        /// </summary>
        public int CountErrorsBy_CompilationStageAndLevel(TCompilationStage compilationStage, TErrorLevel errorLevel)
        {
            int result = 0;

            fErrors.ForEach(item =>
            {
                Violation err = item as Violation;
                if (err != null &&
                    err.CompilationStage == compilationStage &&
                    err.ErrorLevel() == errorLevel &&
                    !err.Suppressed)
                {
                    result++;
                }
            });
            return result;
        }

        /// <summary>
        /// FPGA and embedded projects reject the two LCB level-shift kinds. Board-level, plain and
        /// core projects reject the four FPGA kinds. Every other pairing is legal. For example,
        /// eFPGA_UnroutableLink in a board-level project gives false, while the same kind in an
        /// FPGA project gives true.
        /// </summary>
        private static bool ErrorIsLegalForProjectKind(TErrorKind errorKind, TWorkspaceObjectId projectKind)
        {
            bool isLegal = true;
            bool isFpgaProject = projectKind == TWorkspaceObjectId.eIdProjectFPGA || projectKind == TWorkspaceObjectId.eIdProjectEmbedded;
            if (isFpgaProject)
            {
                bool isBoardLevelShiftError = errorKind == TErrorKind.eWrongLCBLevelDirection || errorKind == TErrorKind.eLCBAttemptingToDriveBackwards;
                if (isBoardLevelShiftError)
                {
                    isLegal = false;
                }
            }

            if (projectKind == TWorkspaceObjectId.eIdProjectBoardLevel || projectKind == TWorkspaceObjectId.eWorkspaceObject_Project || projectKind == TWorkspaceObjectId.eIdProjectCore)
            {
                bool isFpgaError = errorKind == TErrorKind.eFPGA_UnroutableLink || errorKind == TErrorKind.eFPGA_UnableToMakeUserRouting ||
                                   errorKind == TErrorKind.eFPGA_WrongLevelShiftDirection || errorKind == TErrorKind.eFPGA_LevelShiftAttemptingToDriveBackwards;
                if (isFpgaError)
                {
                    isLegal = false;
                }
            }

            return isLegal;
        }

        /// <summary>
        /// Serialises the parameters the message's suppress action uses to target this violation.
        /// All five keys are set first, with both suppression keys empty. The switch then
        /// overwrites one of them: a connection pair for the three connection-code violation types,
        /// or the error kind string for every other type.
        /// </summary>
        protected void SetParametersToSuppressViolation(Violation violation, out string aParameters)
        {
            IObjectMapper objectMapper = EDP.GlobalVars.EDPWorkspace as IObjectMapper;
            DXP.ParameterList parameters = new DXP.ParameterList();
            parameters.AddOrReplaceParameter("Source", "Violation");
            BasicUtils.ObjectSupports<IViolation>(violation, out IViolation violationIntf);
            parameters.AddOrReplaceParameter("ShowError", objectMapper.Add(violationIntf).ToString());
            parameters.AddOrReplaceParameter("SuppressAll", "False");
            parameters.AddOrReplaceParameter("ConnectionPairsToSuppress", string.Empty);
            parameters.AddOrReplaceParameter("ErrorKindSetToSuppress", string.Empty);
            TConnectionCode cc1;
            TConnectionCode cc2;
            switch (violation)
            {
                case Violation_UnconnectedNetItem unconnNetItem:
                    // An unconnected item is suppressed as its own code paired with the
                    // unconnected code.
                    cc1 = unconnNetItem.NetItem.GetState_ConnectionCode();
                    cc2 = TConnectionCode.eCC_UnConnected;
                    parameters.AddOrReplaceParameter("ConnectionPairsToSuppress", WorkspaceUtils.StringFromConnectionPair(cc1, cc2));
                    break;

                case Violation_MultipleSameConnectionCodeOnNet multipSameConnCode:
                    cc1 = multipSameConnCode.ConnectionCode;
                    // Both halves of the pair are the same code.
                    cc2 = cc1;
                    parameters.AddOrReplaceParameter("ConnectionPairsToSuppress", WorkspaceUtils.StringFromConnectionPair(cc1, cc2));
                    break;

                case Violation_DifferentConnectionCodesOnNet differentConnCodes:
                    cc1 = differentConnCodes.ConnectionCode1;
                    cc2 = differentConnCodes.ConnectionCode2;
                    parameters.AddOrReplaceParameter("ConnectionPairsToSuppress", WorkspaceUtils.StringFromConnectionPair(cc1, cc2));
                    break;

                default:
                    parameters.AddOrReplaceParameter("ErrorKindSetToSuppress", cErrorKindStrings[violation.ErrorKind]);
                    break;
            }

            aParameters = parameters.ToString();
        }

        /// <summary>
        /// Maps a connective to its logical net. A Net is returned as is, a NetItem gives its owner
        /// net, and anything else gives null. ViolationRecord uses this to find the net whose
        /// suppression settings apply.
        /// </summary>
        public static Net NetLogicalFromConnective(Connective aConnective)
        {
            Net rRes = aConnective as Net;
            if (rRes != null)
            {
                return rRes;
            }

            NetItem netItem = aConnective as NetItem;
            if (netItem != null)
            {
                return netItem.OwnerNetLogical;
            }

            return null;
        }

        /// <summary>
        /// Relies on the order of the error-level enum. Returns at the first unsuppressed violation
        /// at or above the level, so an empty list gives false.
        /// </summary>
        public bool ContainsViolationsGreaterThanOrEqualToLevel(TErrorLevel errorLevel)
        {
            for (int i = 0, loopTo = fErrors.Count; i < loopTo; i++)
            {
                Violation errors = Errors(i);
                if (errors != null && errors.ErrorLevel() >= errorLevel && !errors.Suppressed)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Snapshot of a connective, used as a violation's related object. The overrides return the
    /// text, kind string, image and handle captured at construction, so sorting by
    /// CompareConnectives uses those captured values. ConnectiveHandle keeps the live connective
    /// for cross-probing.
    /// </summary>
    internal class ViolationRecord : Connective
    {
        public ViolationRecord(Connective aConnective, Violation aOwner, bool aCanbeSuppressed) : base(null)
        {
            Description = aConnective.GetState_TreeDescriptorString();
            ObjectKindString = aConnective.GetState_ObjectKindString();
            Image = aConnective.ImageIndex();
            Location = aConnective.Location;
            ValidForNavigation = aConnective.ValidForNavigation;
            Handle = aConnective.SchHandle();
            ConnectiveHandle = aConnective;
            Net net1 = ViolationManager.NetLogicalFromConnective(aConnective);
            // Suppression is worked out only when the caller allows it. A connective with no
            // logical net is never suppressed. Otherwise, the net must report the owner's error
            // kind as suppressed. When it does, each saved directive the owner accepts as a NoERC
            // suppressor is added to the owner.
            if (aCanbeSuppressed)
            {
                IsSuppressed = net1 != null && net1.IsErrorKindSuppressed(aOwner.ErrorKind);
                if (IsSuppressed)
                {
                    net1?.SavedDirectives.ForEach(item =>
                    {
                        Directive drct = item as Directive;
                        if (drct == null)
                        {
                            return;
                        }

                        if (aOwner.IsNoERCASuppressor(drct))
                        {
                            aOwner.AddNoERCToRelatedObjects(drct);
                        }
                    });
                }
            }
        }

        public string Description { get; }

        public string ObjectKindString { get; }

        public int Image { get; }

        public string Handle { get; }

        public bool IsSuppressed { get; }

        public Connective ConnectiveHandle { get; }

        public override string GetState_TreeDescriptorString()
        {
            return Description;
        }

        public override string GetState_ObjectKindString()
        {
            return ObjectKindString;
        }

        public override int ImageIndex()
        {
            return Image;
        }

        public override string SchHandle()
        {
            return Handle;
        }
    }
}
