/*
 * Wraps a validation violation, reporting its error kind, level, connection codes and description,
 * and collecting the objects it relates to. Suppression starts from the violation's own flag. It
 * becomes true when a related net has an ErrorKindSetToSuppress parameter naming the same error
 * kind, and once true it does not revert. DM_AddToViolationManager registers this adapter with the
 * manager passed to the constructor. Compare orders violations by level, then kind, then number of
 * related objects.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.Validation;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ViolationAdapter : DMObjectAdapter, IViolation
    {
        #region Additional Fields

        private IViolationBase Violation { get; }

        private HarnessViolationsManager ViolationsManager { get; }

        private DocumentAdapter OwnerDocumentAdapter { get; }

        /// <summary>
        /// Holds both adapters added through AddRelatedObjectAdapter and objects from
        /// DM_AddRelatedObject, in insertion order.
        /// </summary>
        private readonly List<IDMObject> relatedObjects = new List<IDMObject>();

        /// <summary>
        /// Seeded from the violation at construction and afterwards only ORed with true.
        /// </summary>
        private bool isSuppressed;

        #endregion

        public ViolationAdapter(Guid id, IViolationBase violation, HarnessViolationsManager violationsManager, DocumentAdapter ownerDocumentAdapter)
            : base(id, Layer2Id.Empty)
        {
            Violation = violation;
            ViolationsManager = violationsManager;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            isSuppressed = Violation.IsSuppressed;
        }

        /// <summary>
        /// Unlike DM_AddRelatedObject, this neither checks for null nor re-evaluates suppression.
        /// </summary>
        public void AddRelatedObjectAdapter(ViolationObjectAdapter relatedObjectAdapter)
        {
            relatedObjects.Add(relatedObjectAdapter);
        }

        #region Overrides

        public override string DM_LongDescriptorString()
        {
            return DM_DescriptorString();
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocumentAdapter;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdViolation;
        }

        #endregion

        #region IDM_HarnessViolation

        public TErrorKind DM_ErrorKind()
        {
            return Violation.ErrorKind;
        }

        public RT_ClientServerInterface.TErrorLevel DM_ErrorLevel()
        {
            return Violation.ErrorLevel;
        }

        public TCompilationStage DM_CompilationStage()
        {
            // Reports the release stage for every violation.
            return TCompilationStage.eCompilationStage_Release;
        }

        public void DM_AddRelatedObject(IDMObject anObject)
        {
            if (anObject != null)
            {
                relatedObjects.Add(anObject);
                // ORing means one suppressing net keeps the violation suppressed whatever related
                // objects are added later.
                isSuppressed |= IsSuppressed(anObject);
            }
        }

        /// <summary>
        /// Only nets can suppress. The method scans their parameters for one that names this
        /// violation's error kind.
        /// </summary>
        private bool IsSuppressed(IDMObject anObject)
        {
            if (anObject is not INet net)
            {
                return false;
            }

            var parametersCount = net.DM_ParameterCount();
            for (var i = 0; i < parametersCount; i++)
            {
                var parameter = net.DM_Parameters(i);
                // The name matches ignoring case, and a null value is parsed as an empty string. A
                // value that does not parse or names another kind is skipped, and the scan
                // continues.
                if ("ErrorKindSetToSuppress".Equals(parameter.DM_Name(), StringComparison.OrdinalIgnoreCase) &&
                    Melnotro.Sch.Base.Utils.BasicTypes.TryGetErrorKind(parameter.DM_Value() ?? string.Empty, out var errorKind) &&
                    errorKind == Violation.ErrorKind)
                {
                    return true;
                }
            }

            return false;
        }

        public int DM_RelatedObjectCount()
        {
            return relatedObjects.Count;
        }

        public IDMObject DM_RelatedObjects(int index)
        {
            // The index goes straight to the list, so it must be below DM_RelatedObjectCount.
            return relatedObjects[index];
        }

        public string DM_DescriptorString()
        {
            // The descriptor is looked up in cErrorKindStrings by the violation's error kind.
            return Consts.cErrorKindStrings[Violation.ErrorKind];
        }

        public string DM_DetailString()
        {
            return Violation.Description();
        }

        public TConnectionCode DM_ConnectionCode1()
        {
            return Violation.Code1;
        }

        public TConnectionCode DM_ConnectionCode2()
        {
            return Violation.Code2;
        }

        public bool DM_IsSuppressed()
        {
            return isSuppressed;
        }

        public bool DM_AddToViolationManager()
        {
            ViolationsManager.AddViolation(this);
            // Returns true after adding, with no check of the outcome.
            return true;
        }

        #endregion

        /// <summary>
        /// Any object that is not a ViolationAdapter makes this one compare as greater.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not ViolationAdapter cmpObj)
            {
                return 1;
            }

            // Error level decides first; for example levels 2 and 1 give 1 without looking at
            // kind.
            var result = (int)DM_ErrorLevel() - (int)cmpObj.DM_ErrorLevel();
            if (result != 0)
            {
                return result;
            }

            // Error kind is compared only when levels are equal.
            result = DM_ErrorKind() - cmpObj.DM_ErrorKind();
            if (result != 0)
            {
                return result;
            }

            // With level and kind equal, the violation with more related objects sorts later; for
            // example counts 3 and 1 give 2.
            result = DM_RelatedObjectCount() - cmpObj.DM_RelatedObjectCount();

            return result;
        }

        protected override string GetDesignator()
        {
            return string.Empty;
        }

        protected override Point GetLocation()
        {
            return Point.Empty;
        }
    }
}
