/*
 * Hands out the comparison machinery. The COM-visible Entry returns one lazily created
 * ComparisonManager through ComparisonManagerFactory, and that manager builds comparison options,
 * document comparators, component list pairs and matched pairs. BeginComparison and EndComparison
 * keep a count of open comparisons around the shared WrapperFactory.Instance: the first begin
 * creates it, and the last end clears it and drops it. CreateListPair_Components and
 * CreateMatchedPair read WrapperFactory.Instance, so they belong between a BeginComparison and its
 * matching EndComparison. Silent compare mode is a flag stored on the manager and only read back
 * through its getter.
 */
using System;
using Melnotro.WorkspaceManager.Core;
using CKM = System.Runtime.InteropServices.ComVisibleAttribute;
using CLSID = System.Runtime.InteropServices.ClassInterfaceAttribute;
using ComparatorsInterfaces = global::Comparators.Interfaces;

using Interfaces = global::ComparisonManager.Interfaces;
using InteropServices = System.Runtime.InteropServices;
using RW = RT_Workspace;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Helper class to generate the comparers related classes and options.
    /// </summary>
    public class ComparisonManager : Interfaces.IComparisonManager
    {        
        public ComparisonManager() 
        {
        }

        #region IComparisonManager Members

        /// <summary>
        /// The count is static, so every ComparisonManager instance shares it; it holds the number
        /// of BeginComparison calls not yet matched by EndComparison.
        /// </summary>
        private static int comparisonCount = 0;
        public void BeginComparison()
        {
            // The lock is taken on this instance, so calls made through the single manager from
            // ComparisonManagerFactory are serialized by it.
            lock (this)
            {
                // Only the call that moves the count from 0 to 1 installs a new factory; nested
                // begins reuse the one already there.
                if (ComparisonManager.comparisonCount == 0)
                {
                    WrapperFactory.Instance = new WrapperFactory();
                }
                ++ComparisonManager.comparisonCount;
            }
        }

        public void EndComparison()
        {
            lock (this)
            {
                // Example: two begins give 2, the first end leaves 1 and keeps the factory, and
                // the second end reaches 0 and releases it. The factory is released only when the
                // count lands exactly on zero.
                ComparisonManager.comparisonCount--;
                if (ComparisonManager.comparisonCount == 0)
                {
                    // Clear is called on the instance before the static reference is set to null,
                    // so any later read of WrapperFactory.Instance before the next BeginComparison
                    // sees null.
                    WrapperFactory.Instance.Clear();
                    WrapperFactory.Instance = null;
                }                
            }
        }

        public ComparatorsInterfaces.IComparisonOption CreateComparisonOption(RW.TWorkspaceObjectId argnObjectKind)
        {
            return new ComparisonOption(argnObjectKind);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_BOMSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_BOMSynchronizer(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator_ComponentLinker CreateDocumentComparator_ComponentLinker(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_ComponentLinker(argDifferenceManager, false);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_ComponentSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            // DXP.ProductFeatures.IsNoGUIMode is read once here, so the comparator keeps the value
            // it had when it was created.
            return new DocumentComparator_ComponentSynchronizer(argDifferenceManager, DXP.ProductFeatures.IsNoGUIMode);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_MBAPCBSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager, string argSuperAssID)
        {
            return new DocumentComparator_MBAPCBSynchronizer(argDifferenceManager, argSuperAssID);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_PhysicalPcb(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_PhysicalPcb(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_PhysicalPCBLib(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_PhysicalPCBLib(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_PhysicalSchematics(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_PhysicalSchematics(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_PhysicalSchLib(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_PhysicalSchLib(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_Synchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_Synchronizer(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_SystemDesignDocumentSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_SystemDesignDocumentSynchronizer(argDifferenceManager);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_SystemDesignSourceSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager, string argParameters)
        {
            return new DocumentComparator_SystemDesignSourceSynchronizer(argDifferenceManager, argParameters);
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_WiringDiagramDocumentSynchronizer(global::Differences.Interfaces.IDifferenceManager argDifferenceManager, string argHarnessDesignator)
        {
            return new DocumentComparator_WiringDiagramDocumentSynchronizer(argDifferenceManager, argHarnessDesignator);
        }

        public ComparatorsInterfaces.IListPair_Components CreateListPair_Components(RW.IDocument argTargetDocument, RW.IDocument argReferenceDocument)
        {
            // No comparator is passed. The target list comes first and the reference list second,
            // each taken from the Components of the wrapper the shared factory returns for that
            // document.
            return new ListPair_Components(null, WrapperFactory.Instance.ConnectiveToDocument(argTargetDocument).Components, WrapperFactory.Instance.ConnectiveToDocument(argReferenceDocument).Components);
        }

        public RT_Workspace.IMatchedPair CreateMatchedPair(RW.IDMObject argReferenceObject, RW.IDMObject argTargetObject, double argMatchingScore)
        {
            // Both raw objects are turned into wrappers through the shared factory, reference
            // first and target second, and the score is passed on unchanged.
            return new MatchedPair(WrapperFactory.Instance.SmartGetOrCreateWrapper(argReferenceObject), WrapperFactory.Instance.SmartGetOrCreateWrapper(argTargetObject), argMatchingScore);
        }

        /// <summary>
        /// This per-instance flag stays false until SetSilentCompareMode is called, and nothing in
        /// this class acts on it.
        /// </summary>
        private bool SilentCompareMode { get; set; }
        public bool GetSilentCompareMode()
        {
            return SilentCompareMode;
        }

        public void SetSilentCompareMode(bool argValue)
        {
            SilentCompareMode = argValue;
        }

        public ComparatorsInterfaces.IDocumentComparator CreateDocumentComparator_ElectronicsSystemDesign(global::Differences.Interfaces.IDifferenceManager argDifferenceManager)
        {
            return new DocumentComparator_ElectronicsSystemDesign(argDifferenceManager);
        }

        #endregion
    }

    /// <summary>
    /// Factory used to access the comparison manager.
    /// </summary>
    public static class ComparisonManagerFactory
    {
        private static ComparisonManager comparisonManager = null;

        public static Interfaces.IComparisonManager ComparisonManager
        {
            // Creates the manager on the first read and returns that same instance on every later
            // read.
            get { return (comparisonManager == null) ? (comparisonManager = new ComparisonManager()) : comparisonManager; }
        }
    }

    /// <summary>
    /// Entry point to factory the Comparison Manager.
    /// </summary>
    [CKM(true)]
    [CLSID(InteropServices.ClassInterfaceType.None)]
    public class Entry : Interfaces.IComparisonManagerFactory
    {
        #region IComparisonManagerFactory Members

        /// <summary>
        /// The CKM(true) attribute together with ClassInterfaceType.None makes Entry visible to COM
        /// but exposes it only through IComparisonManagerFactory. Every call returns the manager
        /// shared through ComparisonManagerFactory.
        /// </summary>
        public Interfaces.IComparisonManager GetComparisonManager()
        {
            return ComparisonManagerFactory.ComparisonManager;
        }

        #endregion
    }
}
