using System;
using System.Runtime;
using System.Runtime.InteropServices;
using RT_Classes;
using RT_Containers;
using RT_PCB;
using Melnotro.Pcb.DataModel.Net.Common;
using ViolationReport_intf;
using ViolationReportDefs;

namespace Melnotro.Pcb.DataModel.Wrappers
{
	/// <summary>
	/// Stores information about all violations found this DRC run. Includes
	/// methods to add, query, and clear the report.
	/// 
	/// Use "CreateDefault" to construct a default instance of this class.
	/// This is necessary because "CreateDefault" will mark the newly constructed
	/// instance correctly as a non-native one.
	/// </summary>
	public class ViolationReport: BaseWrapper, ViolationReport._Violations
	{
		/// <summary>
		/// Creates the native object first and only then initialises it, because InitAfterCreation
		/// goes through Implementation, which is null until InvokeCreateImplementation has run. The
		/// rule set is passed by reference to match the native signature; the caller's copy is not
		/// updated, since aRuleSet is a by-value parameter here.
		/// </summary>
		public ViolationReport(RT_PCB.TRuleSet aRuleSet, int aTotalViolationCount_Prev = 0, bool aDoUpdateStatus = true, bool aCollectViolations = true, bool aShouldReleaseAdapter = false) : base(false, false)
		{
			InvokeCreateImplementation();
			Implementation.InitAfterCreation(ref aRuleSet, aTotalViolationCount_Prev, aDoUpdateStatus, aCollectViolations, aShouldReleaseAdapter);
		}
		/// <summary>
		/// Creates a native implementation but skips InitAfterCreation, so rule set, previous count
		/// and the flags keep whatever defaults the native side gives them.
		/// </summary>
		public ViolationReport() : base(false, false)
		{
			InvokeCreateImplementation();
		}
		/// <summary>
		/// Builds the wrapper without creating any native implementation. The two flags are ignored
		/// and exist only to give this overload a distinct signature. Implementation stays null
		/// until one is attached, so any member called before that throws a NullReferenceException.
		/// </summary>
		protected ViolationReport(bool dummy1, bool dummy2) : base(false, false) {}
		/// <summary>
		/// The only factory that uses the no-implementation constructor; internal so code outside
		/// the assembly cannot obtain a wrapper with no native object behind it.
		/// </summary>
		internal static ViolationReport CreateDefault()
		{
			return new ViolationReport(false, false);
		}
		/// <summary>
		/// Stores the new native object in the base field and registers this wrapper with it before
		/// returning. The registration lets GetManagedWrapper map the native object back to this
		/// same instance rather than creating a second wrapper.
		/// </summary>
		protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
		{
			implementation = NativeImplementationFactory.Instance.CreateViolationReportImplementation(IntPtr.Zero);
			implementation.SetManagedWrapper(this);
			return implementation;
		}

		#region [ Implementation details ]
		/// <summary>
		/// The cast runs on every access. It throws InvalidCastException if the base field holds
		/// some other implementation type, and it returns null when no implementation has been
		/// created.
		/// </summary>
		internal IViolationReportImplementation Implementation
		{
			get
			{
				return (IViolationReportImplementation) implementation;
			}
		}

		/// <summary>
		/// The protected GetState_ and SetState_ pairs below forward straight to the native object.
		/// The public properties further down go through them, so a subclass that needs different
		/// behaviour has to replace the property itself, since these methods are not virtual.
		/// </summary>
		protected RT_PCB.TRuleSet GetState_RuleSet()
		{
			return Implementation.GetState_RuleSet();
		}
		protected TViolationReportOptionsSet GetState_Options()
		{
			return Implementation.GetState_Options();
		}
		protected bool GetState_ReportViolatingPrimitives()
		{
			return Implementation.GetState_ReportViolatingPrimitives();
		}
		protected bool GetState_ReportViolatedRule()
		{
			return Implementation.GetState_ReportViolatedRule();
		}
		protected int GetState_MaxViolationCount()
		{
			return Implementation.GetState_MaxViolationCount();
		}
		protected bool GetState_MaxCountExceeded()
		{
			return Implementation.GetState_MaxCountExceeded();
		}
		protected bool GetState_PerformingBatchDRC()
		{
			return Implementation.GetState_PerformingBatchDRC();
		}
		protected bool GetState_PerformingOnLineDRC()
		{
			return Implementation.GetState_PerformingOnLineDRC();
		}
		protected bool GetState_OneViolationPerPrimPerRuleKind()
		{
			return Implementation.GetState_OneViolationPerPrimPerRuleKind();
		}

		protected void SetState_Options(TViolationReportOptionsSet aValue)
		{
			Implementation.SetState_Options(aValue);
		}
		public void SetState_ReportViolatingPrimitives(bool aValue)
		{
			Implementation.SetState_ReportViolatingPrimitives(aValue);
		}
		public void SetState_ReportViolatedRule(bool aValue)
		{
			Implementation.SetState_ReportViolatedRule(aValue);
		}
		protected void SetState_MaxViolationCount(int aValue)
		{
			Implementation.SetState_MaxViolationCount(aValue);
		}
		protected void SetState_MaxCountExceeded(bool aValue)
		{
			Implementation.SetState_MaxCountExceeded(aValue);
		}
		protected void SetState_PerformingBatchDRC(bool aValue)
		{
			Implementation.SetState_PerformingBatchDRC(aValue);
		}
		protected void SetState_PerformingOnLineDRC(bool aValue)
		{
			Implementation.SetState_PerformingOnLineDRC(aValue);
		}
		protected void SetState_OneViolationPerPrimPerRuleKind(bool aValue)
		{
			Implementation.SetState_OneViolationPerPrimPerRuleKind(aValue);
		}
		#endregion

		#region [ Public methods ]

		/// <summary>
		/// Reset the report, clearing all the violations.. 
		/// You should use this method prior to starting a batch DRC, (e.g. DRC
		/// for the entire board).  This method does not de-allocate the indiviual
		/// violations.
		/// </summary>
		public virtual void Reset()
		{
			Implementation.Reset();
		}

		/// <summary>
		/// Reset the report, including the total number of violations.
		/// You should use this method prior to starting an online DRC, (e.g. DRC
		/// for an individual primitive.)
		/// </summary>
		public virtual void Reset(Primitive aBoard)
		{
			// Every Primitive argument is unwrapped with ?. so a null wrapper reaches the native
			// side as null instead of throwing here. What null means is then decided by the native
			// method.
			Implementation.Reset(aBoard?.Implementation);
		}

		/// <summary>
		/// Clear the violations from the report for a single board.  You should
		/// use this method instead of Reset when you only want to clear the
		/// report for one board.  For example, when you only want to clear the
		/// report prior to saving a complex board.
		/// </summary>
		public virtual void ResetViolationsForBoard(Primitive aBoard)
		{
			Implementation.ResetViolationsForBoard(aBoard?.Implementation);
		}

		/// <summary>
		/// Resets the violation report and de-allocates all violations.
		/// You should NOT use this method unless you explicitly want
		/// to de-allocate all the cached violations.
		/// </summary>
		public virtual void DeleteAll()
		{
			Implementation.DeleteAll();
		}

		/// <summary>
		/// Called by the RuleSet property setter. The ref only matches the native signature;
		/// replacing the rule set on the native side does not change the caller's variable.
		/// </summary>
		public void SetState_RuleSet(RT_PCB.TRuleSet aRuleSet)
        {
            Implementation.SetState_RuleSet(ref aRuleSet);
        }

        /// <summary>
		/// Remove all violations involving the specified rule kind and primitive
		/// pair.  If the second primitive is nil, remove all violations
		/// involving just the single primitive.
		/// </summary>
        public virtual void RemoveViolationForPrimitivePair(RT_PCB.TRuleKind ruleKind, Primitive p1, Primitive p2)
		{
			// A null p2 is passed through as null, which is the case the summary describes for
			// removing a single primitive's violations.
			Implementation.RemoveViolationForPrimitivePair(ruleKind, p1?.Implementation, p2?.Implementation);
		}

		/// <summary>
		/// Returns the list of all the primitives which have reported
		/// violations.  Each primitive will only be inserted into the list once.
		/// </summary>
        public virtual void GetAllViolatingPrimitives(Container list)
		{
			// The native side fills the given container. It must already exist, because a null
			// list is forwarded as null.
			Implementation.GetAllViolatingPrimitives(list?.Implementation);
		}

		/// <summary>
		/// Returns all primitives that are part of a violation
		/// </summary>
        public virtual void GetAllViolationPrimitives(Container list)
		{
			Implementation.GetAllViolationPrimitives(list?.Implementation);
		}

		/// <summary>
		/// Finds and removes any violations, major or minor, that involve a given
		/// primitive.  You must use this to clean up the violation report whenever
		/// you are deleting a primitive from an on-line DRC performing report.
		/// </summary>
        public virtual void RemoveObjectFromReport(Primitive p)
		{
			Implementation.RemoveObjectFromReport(p?.Implementation);
		}

		/// <summary>
		/// Returns true if the aViolation has already been reported.  This method
		/// checks based on p1, p2, ruleKind, and currentClearance.  The parameter
		/// aViolation represents a candidate violation that may be reported.
		/// </summary>
        public virtual bool ViolationAlreadyReported(Violation violation)
		{
			return Implementation.ViolationAlreadyReported(violation?.Implementation);
		}

		/// <summary>
		/// Adds a violation to the violation report.  The caller should first make
		/// sure the violation has not already been reported.  Only the first
		/// TotalViolationCount are actually recorded in the data structure.
		/// </summary>
        public virtual void AddViolation(Violation violation)
		{
			Implementation.AddViolation(violation?.Implementation);
		}
        /// <summary>
        /// Adds a whole container in one native call instead of calling AddViolation once per item.
        /// </summary>
        public virtual void AddViolations(Container aViolations)
        {
			Implementation.AddViolations(aViolations?.Implementation);
        }

		/// <summary>
		/// Offline/online mode, etc.  Assign the primary
		/// violation report's work mode to this violation report.
		/// The primary violation report is the special report
		/// that is constructed to maintain all violations for
		/// all modified primitives.
		/// </summary>
		public void AssignWorkMode(ViolationReport violationReport)
		{
			Implementation.AssignWorkMode(violationReport?.Implementation);
		}

		/// <summary>
		/// Returns a value indicating if a given rule has been violated between
		/// either p1=Layer pair and p2=MainPrimitive OR p1=MainPrimitive and
		/// p2=Layer pair.  This is used in batch mode to make sure each clone is
		/// only checked once per rule.  We do not simply use the single-primitive
		/// API because we need to check each layer in the main primitive's separate
		/// report and reporting will only add a new violation to the report if it
		/// has worse clearance.
		/// </summary>
		public bool RuleKindAlreadyViolated_For_Creepage(Primitive p1, Primitive p2, RT_PCB.TRuleKind ruleKind)
		{
			return Implementation.RuleKindAlreadyViolated_For_Creepage(p1?.Implementation, p2?.Implementation, ruleKind);
		}

		/// <summary>
		/// Returns a value indicating if a given rule has been violated
		/// for the given single primitive.
		/// </summary>
		public virtual bool RuleKindAlreadyViolated(Primitive p, RT_PCB.TRuleKind ruleKind)
		{
			return Implementation.RuleKindAlreadyViolated(p?.Implementation, ruleKind);
		}

		/// <summary>
		/// Returns a value indicating if a given rule has been violated between
		/// p1 and p2.  This method calls the corresponding one-primitive version
		/// of this method for each of p1 and p2, and returns true only if each
		/// primitive has been violated for the given rule.
		/// </summary>
		public virtual bool RuleKindAlreadyViolated(Primitive p1, Primitive p2,
												   RT_PCB.TRuleKind ruleKind)
		{
			return Implementation.RuleKindAlreadyViolated(p1?.Implementation, p2?.Implementation, ruleKind);
		}

		/// <summary>
		/// Turns on options MustContinue and BaseForIteration.  This is used in a
		/// per-object on-line DRC. A layer of the object or the object itself can
		/// be used as the main primitive for violation reporting.
		/// </summary>
        public virtual void ReportViolationsForPrimitive(Primitive p, bool resetReport, TReportOptionSet aOptions)
		{
			Implementation.ReportViolationsForPrimitive(p?.Implementation, resetReport, aOptions);
		}

		/// <summary>
		/// This method sets up the report options for manual routing so that
		/// violations are properly reported.  It turns on violation report options 
		/// MustContinue and BaseForIteration.  This is used in a per-object on-line
		/// DRC. Only layer of the objec can be used as the main primitive for
		/// violation reporting.
		/// </summary>
        public virtual void ReportViolationsForManualRouting(Primitive p, bool resetReport)
		{
			Implementation.ReportViolationsForManualRouting(p?.Implementation, resetReport);
		}

		/// <summary>
		/// Forwards a board-scoped request to the native side and returns its boolean result
		/// unchanged.
		/// </summary>
		public bool CollectViolationsFromRules(Primitive aBoard)
		{
			return Implementation.CollectViolationsFromRules(aBoard?.Implementation);
		}

		/// <summary>
		/// Perform Designer-specific post processing.
		/// </summary>
		public void PostProcess()
		{
			Implementation.PostProcess();
		}

		/// <summary>
		/// Accessor into Violations array.
		/// We have deliberately not implemented this as an index property because
		/// it is more natural for us to use a ruleKind as the 'index' into the
		/// array.  We did not to treat 'ruleKind' as an index property because it
		/// is difficult for Borland to enumerate and genericize TRuleKind.
		/// </summary>
		protected virtual void SetState_TotalViolationCount(int value)
		{
			Implementation.SetState_TotalViolationCount(value);
		}
		/// <summary>
		/// Each read goes through GetManagedWrapper, so the result depends on the wrapper already
		/// registered for that native container rather than on a new copy.
		/// </summary>
		protected virtual Container GetProp_Violations(RT_PCB.TRuleKind ruleKind)
		{
			return GetManagedWrapper<Container>(Implementation.GetProp_Violations(ruleKind));
		}
		protected virtual void SetProp_Violations(RT_PCB.TRuleKind ruleKind, Container value)
		{
			Implementation.SetProp_Violations(ruleKind, value?.Implementation);
		}

		/// <summary>
		/// Property method.
		/// The total number of violations of all kinds.  This includes violations
		/// that are part of the report and violations that have occurred after the
		/// MaxViolationCount has been exceeded.  This property method does not
		/// recount the violations to determine this value.  Instead, it returns the
		/// value of FTotalViolationCount, which is maintained when violations are
		/// added to and removed from the report.
		/// </summary>
		public virtual int GetState_TotalViolationCount()
		{
			return Implementation.GetState_TotalViolationCount();
		}

		/// <summary>
		/// Property method.
		/// </summary>
		protected Container GetProperty_PrimitivesToCheck()
		{
			return GetManagedWrapper<Container>(Implementation.GetProperty_PrimitivesToCheck());
		}

		/// <summary>
		/// Property method.
		/// Determines whether the violation report collects all violations or not.
		/// False only when a user is running a net DRC, which stops on the first
		/// violation.
		/// </summary>
		protected bool GetProperty_CollectViolations()
		{
			return Implementation.GetProperty_CollectViolations();
		}
		protected void SetProperty_CollectViolations(bool value)
		{
			Implementation.SetProperty_CollectViolations(value);
		}

		protected PrintedElectronicsPrimitives GetProperty_PrintedElectronicsTools()
		{
			return GetManagedWrapper<PrintedElectronicsPrimitives>(Implementation.GetProperty_PrintedElectronicsTools());
		}
		protected void SetProperty_PrintedElectronicsTools(PrintedElectronicsPrimitives value)
		{
			Implementation.SetProperty_PrintedElectronicsTools(value?.Implementation);
		}

		/// <summary>
		/// Property method.
		/// Determines whether the violation report releases all adapter primitives or not.
		/// In some cases DRC instance is shared between multple documents
		/// </summary>
		protected bool GetProperty_ShouldReleaseAdapterOnDestroy()
		{
			return Implementation.GetProperty_ShouldReleaseAdapterOnDestroy();
		}
		protected void SetProperty_ShouldReleaseAdapterOnDestroy(bool value)
		{
			Implementation.SetProperty_ShouldReleaseAdapterOnDestroy(value);
		}

		protected int GetState_TotalViolationCount_All()
		{
			return Implementation.GetState_TotalViolationCount_All();
		}

		/// <summary>
		/// Returns a boolean that indicates if a given rule is valid to be used
		/// an on-line or net based rule.  If the scope of the rule indicates that
		/// it is not valid an on-line rule, then false is returned.
		/// </summary>
		public virtual bool IsRuleValid(Primitive aRule)
		{
			return Implementation.IsRuleValid(aRule?.Implementation);
		}

		/// <summary>
		/// This is the main driver method which directs the rule checking
		/// process by calling the appropriate methods on the rule, such as
		/// DetailedCheckForViolations and QuickCheckForViolations.
		/// </summary>
		public bool CheckForViolations(Primitive aRule,
			Primitive aPrim1, Primitive aPrim2, bool aStopOnFirst,
			IViolationGetter addViolationCallback)
		{
			// The callback object is passed to the native side as it is, without being unwrapped
			// like the other arguments.
			return Implementation.CheckForViolations(aRule?.Implementation, aPrim1?.Implementation, aPrim2?.Implementation, aStopOnFirst, addViolationCallback);
		}

		/// <summary>
		/// This method adds a given primitive pair to the
		/// EvaluatedPrimitivePairsInBatchPerRuleCheck.  This list is
		/// maintained so that we don't have duplicate clearance violations
		/// for pairs that have already been checked.
		/// Only used in batch mode.
		/// </summary>
		public void AddRemoveClearancePrims(TPrimPair aPrimPair)
		{
			// The pair is passed by value to the native side. Any de-duplication happens there.
			Implementation.AddRemoveClearancePrims(aPrimPair);
		}

		/// <summary>
		/// This method can be used to start receiving notifications.
		/// These could be in DRC or reporting.
		/// </summary>
		public void SubscribeToNotifications(Primitive aBoard)
		{
			Implementation.SubscribeToNotifications(aBoard?.Implementation);
		}

		/// <summary>
		/// This method can be used to stop receiving notifications.
		/// This is normally already handled by the Destroy method.
		/// </summary>
		public void UnSubscribeFromNotifications(Primitive aBoard)
		{
			Implementation.UnSubscribeFromNotifications(aBoard?.Implementation);
		}
		#endregion

		#region [ Public properties ]
		/// <summary>
		/// The public properties below are thin accessors. Reading and writing them costs one
		/// native call each, and nothing is cached on the managed side.
		/// </summary>
		public RT_PCB.TRuleSet RuleSet
		{
			get
            {
				return GetState_RuleSet();
            }
			set
            {
				SetState_RuleSet(value);
			}
		}
		public TViolationReportOptionsSet Options
		{
			get
            {
				return GetState_Options();
            }
			set
            {
				SetState_Options(value);
			}
        }
		public int MaxViolationCount
		{
			get
            {
				return GetState_MaxViolationCount();
            }
			set
            {
				SetState_MaxViolationCount(value);
			}
        }
		public bool PerformingBatchDRC
		{
			get
            {
				return GetState_PerformingBatchDRC();
            }
			set
            {
				SetState_PerformingBatchDRC(value);
			}
        }
		public bool PerformingOnLineDRC
		{
			get
            {
				return GetState_PerformingOnLineDRC();
            }
			set
            {
				SetState_PerformingOnLineDRC(value);
			}
        }
		public bool OneViolationPerPrimPerRuleKind
		{
			get
            {
				return GetState_OneViolationPerPrimPerRuleKind();
            }
			set
            {
				SetState_OneViolationPerPrimPerRuleKind(value);
			}
        }

		public int TotalViolationCount
		{
			get
			{
				return GetState_TotalViolationCount();
			}
			set
			{
				SetState_TotalViolationCount(value);
			}
		}

		public int TotalViolationCount_All
		{
			// Read-only and separate from TotalViolationCount. No setter exists, so it can be
			// changed only from the native side.
			get { return GetState_TotalViolationCount_All(); }
		}

		/// <summary>
		/// Indexer interface that gives Violations[ruleKind] syntax. The class implements it
		/// explicitly, so the indexer is reached only through the Violations property.
		/// </summary>
		public interface _Violations
		{
			Container this[TRuleKind ruleKind]
			{
				get;
				set;
			}
		}
		/// <summary>
		/// Returns this instance typed as the interface; it is not a separate collection. Writes
		/// through it go straight to SetProp_Violations.
		/// </summary>
		public _Violations Violations
		{
				get {
					return this;
				}
		}
		Container _Violations.this[TRuleKind ruleKind]
		{
			get {return GetProp_Violations(ruleKind);}
			set {SetProp_Violations(ruleKind, value);}
		}

		/// <summary>
		/// Read-only here; SetState_MaxCountExceeded is protected, so only subclasses can change
		/// it.
		/// </summary>
		public bool MaxCountExceeded
		{
			get
			{
				return GetState_MaxCountExceeded();
			}
		}
		public Container PrimitivesToCheck
		{
			get
			{
				return GetProperty_PrimitivesToCheck();
			}
		}
		public bool CollectViolations
		{
			get
			{
				return GetProperty_CollectViolations();
			}
			set
			{
				SetProperty_CollectViolations(value);
			}
		}
		public PrintedElectronicsPrimitives PrintedElectronicsTools
		{
			get
			{
				return GetProperty_PrintedElectronicsTools();
			}
			set
			{
				SetProperty_PrintedElectronicsTools(value);
			}
		}
		public bool ShouldReleaseAdapterOnDestroy
		{
			get
			{
				return GetProperty_ShouldReleaseAdapterOnDestroy();
			}
			set
			{
				SetProperty_ShouldReleaseAdapterOnDestroy(value);
			}
		}
		#endregion
	}
}
