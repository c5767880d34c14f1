/*
 * Models a differential pair as a logical class holding at most two nets, each collected through
 * AddNetParameter together with a parameter and a polarity type. Build reorders the slots so that
 * a positive net sits in the first slot and a negative net in the second. It then adds the present
 * nets as members and takes the pair's location from the parameter in the first filled slot.
 * CheckErrors records which selected error kinds apply, based on which slots are empty, and
 * GenerateErrors turns the recorded kinds into violations in the owner document. SetErrorsToCheck
 * and Build must therefore come before CheckErrors, and CheckErrors before GenerateErrors, for the
 * results to follow slot polarity.
 */
using System;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using DXP;
using static DXP.Types;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;
using rt_basic;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Differential pair object is that stores Differential Pair component Net pair
    /// </summary>
    internal class DifferentialPair : LogicalClass
    {
        /// <summary>
        /// Tags which of the two slots a parameter belongs to when Build asks GetLocation for a
        /// location.
        /// </summary>
        private enum TDPWhichNet
        {
            eDPFirstNet,
            eDPSecondNet
        };

        public enum TDiffPairStatus
        {
            eDPUninitialized,
            eDPInitialized,
            eDPBuilt,
            eDPCheckedErrors,
            eDPGeneratedErrors,
        };

        /// <summary>
        /// Error kinds that CheckErrors is allowed to test; it is empty after construction, so
        /// CheckErrors records nothing until SetErrorsToCheck supplies kinds.
        /// </summary>
        private TErrorKindSet fChecksKind;
        /// <summary>
        /// First slot; after Build it holds the positive net whenever either present net is typed
        /// positive, because SwapNets moves it here.
        /// </summary>
        private Net fNet1;
        private Net fNet2;

        //Error check results
        private TErrorKindSet fFoundErrors;
        /// <summary>
        /// Shared empty set that GenerateErrors compares fFoundErrors against as its early-exit
        /// test.
        /// </summary>
        private static readonly TErrorKindSet EmptyErrorKindSet = new TErrorKindSet(Array.Empty<TErrorKind>());
        
        //Temporary storage of net parameter in Database, before net is resolved and added to LogicalObject members
        private Parameter fParam1;
        /// <summary>
        /// Each parameter stays paired with its net: every swap or move in SwapNets carries the
        /// parameter along, so Build's location lookup follows the net now in slot one.
        /// </summary>
        private Parameter fParam2;


        //Number of nets added so far
        private int fNetsCount;

        /// <summary>
        /// Type of fNet1
        /// </summary>
        public TDiffPairNetType Net1Type { get; set; }
        /// <summary>
        /// Type of fNet2
        /// </summary>
        public TDiffPairNetType Net2Type { get; set; }

        /// <summary>
        /// Starts with both slots empty, both types unknown and no checks selected.
        /// </summary>
        public DifferentialPair(Connective aDocument)
        : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDifferentialPair;
            fMemberObjects = new ConnectiveList(this, 2 ,0);
            fChecksKind = new TErrorKindSet();
            fFoundErrors = new TErrorKindSet();
            fParam1 = null;
            fParam2 = null;
            fNet1 = null;
            fNet2 = null;
            fNetsCount = 0;

            // With unknown types, neither PositiveNet nor NegativeNet resolves to a net until
            // AddNetParameter supplies a type.
            Net1Type = TDiffPairNetType.eNTUnknown;
            Net2Type = TDiffPairNetType.eNTUnknown;
        }

        protected override IAdapter DoCreateAdapter() => new DifferentialPairAdapter(this);

        protected override AbstractObject CreateThis(Connective aDocument) => new DifferentialPair(aDocument);
        
        /// <summary>
        /// Only nets can become members; a null object is rejected with false rather than an
        /// exception.
        /// </summary>
        public override bool IsValidMemberKind(Connective anObject)
        {
            if (anObject == null)
                return false;

            return anObject.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdNet;
        }

        /// <summary>
        /// Set which error kind should be checked for this differential pair
        /// </summary>
        /// <param name="aChecks">Error kinds to check</param>
        public void SetErrorsToCheck(TErrorKindSet aChecks)
        {
            // Replaces the previous selection entirely; earlier selected kinds are not merged in.
            fChecksKind = aChecks; 
        }

        /// <summary>
        /// Checks differential pair for any error conditions that
        /// were set in the object earlier through SetErrorsToCheck
        /// </summary>
        /// <param name="aList">Optional list that receives the names of the nets of this pair,
        /// each associated with this object</param>
        public void CheckErrors(TStringList aList)
        {
            // Names are added before any checking, so an empty slot contributes no name and each
            // present net is listed against this pair.
            if (aList != null)
            {
                if (fNet1 != null)
                    aList.AddObject(Net1Name, this);
                if (fNet2 != null)
                    aList.AddObject(Net2Name, this);
            }
            
            //Loop over error kinds to check
            for (var errorKind = TErrorKind.ekPCB_BeginError
                     ; errorKind <= TErrorKind.ekPCB_EndError
                     ; errorKind++)
            {
                // Walks the whole PCB error range but tests only the kinds selected through
                // SetErrorsToCheck.
                if (!fChecksKind.ContainsValue(errorKind))
                    continue;
                
                switch (errorKind)
                {
                    // The positive check looks at the first slot and the negative check at the
                    // second, which matches the order SwapNets sets up, so the result reflects
                    // polarity only after Build has run.
                    case TErrorKind.ekPCBDifferentialPairMissingPositiveNet:
                        // A kind is only ever set here, never cleared, so a kind recorded by an
                        // earlier call stays recorded.
                        if (fNet1 == null)
                            fFoundErrors.Set(errorKind);
                        break;
                        
                    case TErrorKind.ekPCBDifferentialPairMissingNegativeNet:
                        if (fNet2 == null)
                            fFoundErrors.Set(errorKind);
                        break;
                }
            }
        }

        public bool GenerateErrors()
        {
            // Exits before scanning the error range when the found-error set compares equal to the
            // shared empty set.
            if (fFoundErrors == EmptyErrorKindSet)
                return false;
            
            for (var errorKind = TErrorKind.ekPCB_BeginError
                 ; errorKind <= TErrorKind.ekPCB_EndError
                 ; errorKind++)
            {
                if (!fFoundErrors.ContainsValue(errorKind))
                    continue;

                switch (errorKind)
                {
                    case TErrorKind.ekPCBDifferentialPairMissingPositiveNet:
                        // Each recorded kind produces one violation, created in the owning
                        // document and referring to this pair.
                        CreateViolations.CreateViolation_DifferentialPairMissingPositiveNet(OwnerDocument, this);
                        break;
                    
                    case TErrorKind.ekPCBDifferentialPairMissingNegativeNet:
                        CreateViolations.CreateViolation_DifferentialPairMissingNegativeNet(OwnerDocument, this);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty slot yields an empty name instead of dereferencing null.
        /// </summary>
        public string Net1Name => fNet1 == null ? string.Empty : fNet1.GetState_FullNetName();

        public string Net2Name => fNet2 == null ? string.Empty : fNet2.GetState_FullNetName();


        public void AddNetParameter(Net aNet, Parameter aParam, TDiffPairNetType aNetType)
        {
            // Calls after the second are ignored. The first call fills slot one and the second
            // fills slot two, regardless of type: adding a negative net and then a positive one
            // leaves the negative net in slot one until Build swaps them.
            if (fNetsCount >= 2)
                return;

          if (fNetsCount == 0) 
          {
            fNet1 = aNet;
            fParam1 = aParam;
            Net1Type = aNetType;
          }
          else
          {
            fNet2 = aNet;
            fParam2 = aParam;
            Net2Type = aNetType;
          }          
          fNetsCount++;
        }

        public void Build()
        {
            // Slots are sorted by polarity before members are added, so members go in as positive
            // slot, then negative slot.
            if (!SwapNets())
                return;

            // Each present net is added as a member keyed by its full net name; when both slots
            // are empty, no member is added.
            if (ValidNets())
            {
                AddMember(fNet1.GetState_FullNetName(), fNet1);
                AddMember(fNet2.GetState_FullNetName(), fNet2);
            }
            else if (fNet1 != null && fNet2 == null)
                AddMember(fNet1.GetState_FullNetName(), fNet1);
            else if (fNet1 == null && fNet2 != null)
                AddMember(fNet2.GetState_FullNetName(), fNet2);

            // Uses slot one's parameter when present, otherwise slot two's; with neither present,
            // Location keeps its current value.
            if (fParam1 != null || fParam2 != null)
            {
                if (fParam1 != null)
                    Location = GetLocation(fParam1, TDPWhichNet.eDPFirstNet);
                else if (fParam2 != null)
                    Location = GetLocation(fParam2, TDPWhichNet.eDPSecondNet);
            }
        }

        private bool SwapNets()
        {
            // Swap when the second slot is positive and the first is not, or the first is negative
            // and the second is not. For example, first negative and second unknown swaps, while
            // both negative leaves the order unchanged.
            bool NeedSwap() => Net1Type != TDiffPairNetType.eNTPositiveNet && Net2Type == TDiffPairNetType.eNTPositiveNet ||
                               Net2Type != TDiffPairNetType.eNTNegativeNet && Net1Type == TDiffPairNetType.eNTNegativeNet;

            if (ValidNets())
            {
                // Check if need to swap nets
                if (NeedSwap())
                {
                    RtUtils.Swap(ref fNet1, ref fNet2);
                    RtUtils.Swap(ref fParam1, ref fParam2);

                    var temp = Net1Type;
                    Net1Type = Net2Type;
                    Net2Type = temp;
                }
            }
            else
            {
                // With only one net present, a positive net in slot two moves to slot one, or a
                // negative net in slot one moves to slot two. The vacated slot loses its parameter
                // and its type resets to unknown.
                if (fNet2 != null && Net2Type == TDiffPairNetType.eNTPositiveNet)
                {
                    fNet1 = fNet2;
                    fParam1 = fParam2;
                    Net1Type = Net2Type;

                    fNet2 = null;
                    fParam2 = null;
                    Net2Type = TDiffPairNetType.eNTUnknown;
                }
                else if (fNet1 != null && Net1Type == TDiffPairNetType.eNTNegativeNet)
                {
                    fNet2 = fNet1;
                    fParam2 = fParam1;
                    Net2Type = Net1Type;

                    fNet1 = null;
                    fParam1 = null;
                    Net1Type = TDiffPairNetType.eNTUnknown;
                }
            }
            return true;
        }
        
        private bool ValidNets() => fNet1 != null && fNet2 != null;

        /// <summary>
        /// Falls back to the pair's current Location when no parameter is given. Otherwise it uses
        /// the parameter's own location, or its original owner's location when the parameter's
        /// location counts as null and an owner exists.
        /// </summary>
        private TLocation GetLocation(Parameter aParam, TDPWhichNet aWhichNet)
        {
            var location = Location;
            if (aParam == null)
                return location;

            // When the param is a NULL location,
            // use it's owner instead (legacy came from CAM)
            if (IsNullLocation(aParam) && aParam.OriginalOwner != null)
                return aParam.OriginalOwner.Location;
                
            return aParam.Location;
        }
        
        /// <summary>
        /// A location counts as null when either coordinate equals -9999, not only when both do.
        /// </summary>
        private bool IsNullLocation(Connective aObject) => aObject.Location.X == -9999 || aObject.Location.Y == -9999;
        

        public Net PositiveNet
        {
            // Returns whichever slot is typed positive, checking the first slot before the second,
            // or null when neither is.
            get => Net1Type == TDiffPairNetType.eNTPositiveNet ? fNet1 : Net2Type == TDiffPairNetType.eNTPositiveNet ? fNet2 : null;
            // Replaces only the net in the positive-typed slot; with no slot typed positive, the
            // value is dropped. The slot's parameter and the member list are left unchanged.
            set
            {
                if (Net1Type == TDiffPairNetType.eNTPositiveNet)
                    fNet1 = value;
                else if (Net2Type == TDiffPairNetType.eNTPositiveNet)
                    fNet2 = value;
            }
        }

        public Net NegativeNet
        {
            // Returns whichever slot is typed negative, checking the first slot before the second,
            // or null when neither is.
            get => Net1Type == TDiffPairNetType.eNTNegativeNet ? fNet1 : Net2Type == TDiffPairNetType.eNTNegativeNet ? fNet2 : null;
            // Replaces only the net in the negative-typed slot; with no slot typed negative, the
            // value is dropped, and the parameter and members are not touched.
            set
            {
                if (Net1Type == TDiffPairNetType.eNTNegativeNet)
                    fNet1 = value;
                else if (Net2Type == TDiffPairNetType.eNTNegativeNet)
                    fNet2 = value;
            }
        }
    }
}
