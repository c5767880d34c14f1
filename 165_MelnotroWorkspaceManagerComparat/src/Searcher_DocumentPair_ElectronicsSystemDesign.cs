/*
 * Compares an electronics system design document with the documents that implement its functions
 * and reports pins whose selected pin functions differ. Wrappers give key components, pin
 * configurations, and the components and pins of implementing documents one shape: a match key, a
 * validity check and a used flag. The constructor builds one list pair per function, with
 * design-document components on one side and implementing-document components on the other. Run
 * then matches components by key unique ID, matches pins by designator within each matched
 * component pair, and creates a difference for each pin pair whose functions disagree; used flags
 * stop a wrapper from being matched twice.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.WorkspaceManager.Core;
using Differences.Interfaces;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// Holds the wrapped object, the document it came from and the used flag that the matching loops
/// set, so a wrapper joins at most one pair. Pin subclasses assign designator in their
/// constructors; component wrappers leave it unset.
/// </summary>
internal abstract class WrapperEsd : IWrapperEsd
{
    public WrapperEsd(IDMObject aDMObject, IDocument aDocument)
    {
        DMObject = aDMObject;
        Document = aDocument;
    }

    public IDMObject DMObject { get; }
    public IDocument Document { get; }

    public bool GetUsed()
    {
        return used;
    }

    public void SetUsed(bool aValue)
    {
        used = aValue;
    }

    public string Designator()
    {
        return designator;
    }

    public abstract bool IsValidForComparison();

    protected string designator = null!;
    private bool used;
}

/// <summary>
/// Pins match by designator compared with SameText and are comparable only when that designator is
/// non-empty.
/// </summary>
internal abstract class PinWrapperEsd : WrapperEsd, IPinWrapperEsd
{
    public PinWrapperEsd(IDMObject aDMObject, IDocument aDocument)
       : base(aDMObject, aDocument)
    {
        selectedPinFunctionsLoaded = false;
    }

    public bool Matches(IPinWrapperEsd anotherPin)
    {
        return Designator().SameText(anotherPin.Designator());
    }

    public override bool IsValidForComparison()
    {
        return !string.IsNullOrEmpty(Designator());
    }

    /// <summary>
    /// Loaded on the first call and cached, even when the lookup returns null or empty. The ';'
    /// separator here must match the one ReportDifferencesInMatchedPinPair splits on.
    /// </summary>
    public string SelectedPinFunctions()
    {
        if (!selectedPinFunctionsLoaded)
        {
            selectedPinFunctionsLoaded = true;
            selectedPinFunctions = EsdUtils.GetSelectedPinFunctions(DMObject, ';');
        }

        return selectedPinFunctions!;
    }

    private string? selectedPinFunctions;
    private bool selectedPinFunctionsLoaded;
}

internal class UdmPinWrapper : PinWrapperEsd
{
    public UdmPinWrapper(INetItem aPin, IDocument aDocument)
       : base(aPin, aDocument)
    {
        designator = aPin.DM_Id();
    }

    /// <summary>
    /// Also rejects inferred net items, so inferred pins never reach pin matching.
    /// </summary>
    public override bool IsValidForComparison()
    {
        return base.IsValidForComparison() &&
           !((INetItem)DMObject).DM_IsInferredObject();
    }
}

internal class EsdPinWrapper : PinWrapperEsd
{
    public EsdPinWrapper(IPinConfiguration aPin, IDocument aDocument)
       : base(aPin, aDocument)
    {
        designator = aPin.DM_PinDesignator();
    }
}

/// <summary>
/// Components match by key unique ID compared with SameText; one with an empty or null key is
/// filtered out before it enters a list pair.
/// </summary>
internal abstract class ComponentWrapperEsd : WrapperEsd, IComponentWrapperEsd
{
    public ComponentWrapperEsd(IDMObject aDMObject, IDocument aDocument)
       : base(aDMObject, aDocument)
    {
    }

    public override bool IsValidForComparison()
    {
        return !string.IsNullOrEmpty(KeyComponentUniqueId());
    }

    public string KeyComponentUniqueId()
    {
        return keyComponentUniqueId!;
    }

    public bool Matches(IComponentWrapperEsd anotherComponent)
    {
        return KeyComponentUniqueId().SameText(anotherComponent.KeyComponentUniqueId());
    }

    /// <summary>
    /// The pin list is built on first access and reused, so pin used flags persist across calls on
    /// the same wrapper.
    /// </summary>
    public List<IPinWrapperEsd> Pins()
    {
        pins ??= CreatePinList();

        return pins;
    }

    protected abstract List<IPinWrapperEsd> CreatePinList();

    protected string? keyComponentUniqueId;
    private List<IPinWrapperEsd>? pins;
}

internal class UdmComponentWrapper : ComponentWrapperEsd
{
    public UdmComponentWrapper(IComponent aComponent, IDocument aDocument)
       : base(aComponent, aDocument)
    {
        // The key is the associated key component's unique ID, so this component matches the key
        // component it is associated with.
        keyComponentUniqueId = aComponent.GetAssociatedKeyComponentUniqueId();
    }

    protected override List<IPinWrapperEsd> CreatePinList()
    {
        List<IPinWrapperEsd> result = new List<IPinWrapperEsd>();

        // Invalid pins are dropped here, so Pins() holds only comparable pins.
        int count = ((IPart)DMObject).DM_PinCount();

        for (int i = 0; i < count; i++)
        {
            UdmPinWrapper pin = new UdmPinWrapper(((IPart)DMObject).DM_Pins(i), Document);

            if (pin.IsValidForComparison())
            {
                result.Add(pin);
            }
        }

        return result;
    }
}

internal class EsdComponentWrapper : ComponentWrapperEsd
{
    public EsdComponentWrapper(IKeyComponent aComponent, IDocument aDocument)
       : base(aComponent, aDocument)
    {
        // Key components use their own unique ID as the key.
        keyComponentUniqueId = aComponent.DM_UniqueId();
    }

    protected override List<IPinWrapperEsd> CreatePinList()
    {
        List<IPinWrapperEsd> result = new List<IPinWrapperEsd>();

        int count = ((IKeyComponent)DMObject).DM_PinConfigurationsCount();

        for (int i = 0; i < count; i++)
        {
            EsdPinWrapper pinConfiguration = new EsdPinWrapper(((IKeyComponent)DMObject).DM_PinConfiguration(i), Document);

            if (pinConfiguration.IsValidForComparison())
            {
                result.Add(pinConfiguration);
            }
        }

        return result;
    }
}

/// <summary>
/// Holds the reference and target candidates for one function; matching never crosses list pairs.
/// </summary>
internal class EsdListPair
{
    public EsdListPair()
    {
        ReferenceList = new List<IWrapperEsd>();
        TargetList = new List<IWrapperEsd>();
    }

    public List<IWrapperEsd> ReferenceList { get; }
    public List<IWrapperEsd> TargetList { get; }
}

// Handles comparisons among electronics system design documents
internal class DocumentComparator_ElectronicsSystemDesign : DocumentComparator_Abstract
{
    /// <summary>
    /// Component lists are built once here; Run does not rebuild them.
    /// </summary>
    public DocumentComparator_ElectronicsSystemDesign(IDifferenceManager aDifferenceManager)
       : base(aDifferenceManager)
    {
        componentLists = new List<EsdListPair>();
        matchedComponentPairs = new List<MatchedPairEsd>();
        matchedPinPairs = new List<MatchedPairEsd>();

        FillComponentLists();
    }
    public override bool Run()
    {
        Utils.BeginHourGlass(CursorIndex.crHourGlass);

        try
        {
            // Clears the workspace messages first. The three steps must run in this order, since
            // pins are matched only within matched components and differences are checked only
            // within matched pins.
            GlobalVars.DXPWorkSpace.DM_MessagesManager().ClearMessages();

            FindMatchingComponents();
            FindMatchingPins();
            ReportDifferencesInMatchedPairs();
        }
        finally
        {
            Utils.EndHourGlass();
        }

        return true;
    }

    /// <summary>
    /// Whichever document is a design document decides the sides: its key components go to that
    /// document's side, and components of its implementing documents go to the other. The reference
    /// document is tried first; if neither qualifies, it throws.
    /// </summary>
    void FillComponentLists()
    {
        // Caches wrappers by full path so a document implementing several functions is wrapped
        // once. The same wrapper objects then appear in several list pairs and share one used
        // flag, so a component matched under one function is not matched again under another.
        Dictionary<string, List<IComponentWrapperEsd>> udmComponentsCache = new ();

        List<IComponentWrapperEsd> GetUdmDocumentComponents(IDocument aDocument)
        {
            string path = aDocument.DM_FullPath();

            if (udmComponentsCache.TryGetValue(path, out List<IComponentWrapperEsd>? list))
            {
                return list;
            }

            list = new ();
            udmComponentsCache.Add(path, list);

            int componentCount = aDocument.DM_ComponentCount();
            
            for (int i = 0; i < componentCount; ++i)
            {
                // All components are cached; the caller checks validity each time it reads the
                // list.
                UdmComponentWrapper component = new (aDocument.DM_Components(i), aDocument);

                list.Add(component);
            }

            return list;
        }

        void ReadComponents(
            IElectronicsSystemDesignDocument aEsdDocument,
            Action<IComponentWrapperEsd, EsdListPair> aOnReceivingEsdComponent,
            Action<IComponentWrapperEsd, EsdListPair> aOnReceivingUdmComponent)
        {
            int functionCount = aEsdDocument.DM_FunctionsCount();

            for (int f = 0; f < functionCount; f++)
            {
                // One list pair per function, created even when the function yields no components.
                EsdListPair listPair = new EsdListPair();
                componentLists.Add(listPair);

                IFunction function = aEsdDocument.DM_Function(f);
                int keyComponentCount = function.DM_KeyComponentsCount();

                for (int c = 0; c < keyComponentCount; c++)
                {
                    EsdComponentWrapper component = new EsdComponentWrapper(function.DM_KeyComponent(c), aEsdDocument);
                    if (component.IsValidForComparison())
                    {
                        aOnReceivingEsdComponent(component, listPair);
                    }
                }

                int documentCount = function.DM_ImplementingDocumentsCount();

                for (int d = 0; d < documentCount; d++)
                {
                    IDocument document = function.DM_ImplementingDocument(d);

                    foreach (IComponentWrapperEsd component in GetUdmDocumentComponents(document))
                    {
                        if (component.IsValidForComparison())
                        {
                            aOnReceivingUdmComponent(component, listPair);
                        }
                    }
                }
            }
        }

        if (ReferenceDocument?.DocumentIntf is IElectronicsSystemDesignDocument referenceEsdDocument)
        {
            ReadComponents(
                referenceEsdDocument,
                (aComponent, aListPair) => aListPair.ReferenceList.Add(aComponent),
                (aComponent, aListPair) => aListPair.TargetList.Add(aComponent));
        }
        else if (TargetDocument?.DocumentIntf is IElectronicsSystemDesignDocument targetEsdDocument)
        {
            ReadComponents(
                targetEsdDocument,
                (aComponent, aListPair) => aListPair.TargetList.Add(aComponent),
                (aComponent, aListPair) => aListPair.ReferenceList.Add(aComponent));
        }
        else
        {
            throw new Exception("None of the documents support the IElectronicsSystemDesignDocument interface");
        }
    }

    void FindMatchingComponents()
    {
        foreach (EsdListPair component in componentLists)
        {
            FindMatchingComponents(component);
        }
    }

    /// <summary>
    /// Greedy: each unused target takes the first unused reference with the same key, and later
    /// candidates are not considered. Example: targets T1 and T2 and references R1 and R2, all with
    /// key K, give T1–R1 and T2–R2; a third target with K stays unmatched.
    /// </summary>
    void FindMatchingComponents(EsdListPair aListPair)
    {
        MatchedPairEsd matchedPair = new MatchedPairEsd();

        foreach (IComponentWrapperEsd targetComponent in aListPair.TargetList)
        {
            if (!targetComponent.GetUsed())
            {
                foreach (IComponentWrapperEsd referenceComponent in aListPair.ReferenceList)
                {
                    if (!referenceComponent.GetUsed() &&
                       targetComponent.Matches(referenceComponent))
                    {
                        referenceComponent.SetUsed(true);
                        targetComponent.SetUsed(true);

                        matchedPair.ReferenceObject = referenceComponent;
                        matchedPair.TargetObject = targetComponent;
                        matchedComponentPairs.Add(matchedPair);
                        break;
                    }
                }
            }
        }
    }

    void FindMatchingPins()
    {
        foreach (MatchedPairEsd matchedComponentPair in matchedComponentPairs)
        {
            FindMatchingPins((IComponentWrapperEsd)matchedComponentPair.ReferenceObject, (IComponentWrapperEsd)matchedComponentPair.TargetObject);
        }
    }

    /// <summary>
    /// Uses the same greedy first-fit scheme as the components, applied to pin designators. Pins
    /// without a partner on the other side produce no difference.
    /// </summary>
    void FindMatchingPins(IComponentWrapperEsd aReferenceComponent, IComponentWrapperEsd aTargetComponent)
    {
        foreach (IPinWrapperEsd targetPin in aTargetComponent.Pins())
        {
            if (!targetPin.GetUsed())
            {
                foreach (IPinWrapperEsd referencePin in aReferenceComponent.Pins())
                {
                    if (!referencePin.GetUsed() &&
                       targetPin.Matches(referencePin))
                    {
                        referencePin.SetUsed(true);
                        targetPin.SetUsed(true);

                        MatchedPairEsd matchedPair = new MatchedPairEsd();
                        matchedPair.ReferenceObject = referencePin;
                        matchedPair.TargetObject = targetPin;

                        matchedPinPairs.Add(matchedPair);
                        break;
                    }
                }
            }
        }
    }

    void ReportDifferencesInMatchedPairs()
    {
        foreach (MatchedPairEsd matchedPin in matchedPinPairs)
        {
            ReportDifferencesInMatchedPinPair(matchedPin);
        }
    }

    void ReportDifferencesInMatchedPinPair(MatchedPairEsd aMatchedPinPair)
    {
        // Both sides empty means no difference, and exactly one side empty means a difference.
        // Otherwise the ';'-separated lists must have equal counts, and each target entry must be
        // found, ignoring case, in the sorted reference list. Example: "A;B" against "b;a" splits
        // to two entries each; the reference sorts to A,B, and both b and a are found, so there is
        // no difference.
        bool IsSelectedPinFunctionsDiffer()
        {
            string referenceSelectedPinFunctions = ((IPinWrapperEsd)aMatchedPinPair.ReferenceObject).SelectedPinFunctions();
            string targetSelectedPinFunctions = ((IPinWrapperEsd)aMatchedPinPair.TargetObject).SelectedPinFunctions();

            if (string.IsNullOrEmpty(referenceSelectedPinFunctions) && string.IsNullOrEmpty(targetSelectedPinFunctions))
            {
                return false;
            }

            if (string.IsNullOrEmpty(referenceSelectedPinFunctions) && !string.IsNullOrEmpty(targetSelectedPinFunctions))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(referenceSelectedPinFunctions) && string.IsNullOrEmpty(targetSelectedPinFunctions))
            {
                return true;
            }

            List<string> referenceFunction = new List<string>(referenceSelectedPinFunctions!.Split(';'));
            List<string> targetFunctions = new List<string>(targetSelectedPinFunctions!.Split(';'));

            if (referenceFunction.Count != targetFunctions.Count)
            {
                return true;
            }

            // BinarySearch needs the list sorted with the same comparer it searches with.
            referenceFunction.Sort(StringComparer.OrdinalIgnoreCase);

            foreach (string function in targetFunctions)
            {
                if (referenceFunction.BinarySearch(function, StringComparer.OrdinalIgnoreCase) < 0)
                {
                    return true;
                }
            }

            return false;
        }

        // Passes the reference objects and documents first, then the target ones, mirroring the
        // pair's sides.
        if (IsSelectedPinFunctionsDiffer())
        {
            DifferenceManager.CreateDifferenceObject_PinFunctions(
                aMatchedPinPair.ReferenceObject.DMObject,
                aMatchedPinPair.TargetObject.DMObject,
                aMatchedPinPair.ReferenceObject.Document,
                aMatchedPinPair.TargetObject.Document);
        }
    }

    private readonly List<EsdListPair> componentLists;
    private readonly List<MatchedPairEsd> matchedComponentPairs;
    private readonly List<MatchedPairEsd> matchedPinPairs;
}
