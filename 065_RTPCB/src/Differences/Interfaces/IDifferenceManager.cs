using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;
using RT_Workspace;

namespace Differences.Interfaces
{
    /// <summary>
    /// Holds the differences found between two projects or documents (the two connectives), and
    /// turns the chosen synchronize actions into ECOs. Comparators add differences through the
    /// CreateDifferenceObject_ members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDifferenceManager
    {
        IntPtr ObjectAdress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject GetConnective1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMObject GetConnective2();
        void SetConnective1([MarshalAs(UnmanagedType.Interface)] IDMObject argValue);
        void SetConnective2([MarshalAs(UnmanagedType.Interface)] IDMObject argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject GetProject1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject GetProject2();
        void SetProject1([MarshalAs(UnmanagedType.Interface)] IProject argValue);
        void SetProject2([MarshalAs(UnmanagedType.Interface)] IProject argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConnective1Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConnective2Description();
        int GetDifferenceCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifference GetDifference(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowDifferences();
        void SetShowDifferences([MarshalAs(UnmanagedType.I1)] bool argValue);
        void Clear();
        int GetActionCount();
        void SetActionTo(TSynchronizeDecision argSynchronizeDecision);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Action_CreateECOs();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Action_PerformECOs([MarshalAs(UnmanagedType.I1)] bool argQuiet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TreeDescriptorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoEditProperties();
        void Action_ExploreDifferences();
        void GetDifferencesReport([MarshalAs(UnmanagedType.Interface)] IStrings argStrings);
        void AddDifference([MarshalAs(UnmanagedType.Interface)] IDifference argDifference);
        void CreateDifferenceObject_NetName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_NetColor([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentComment([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentLocation([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentDesignator([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentFootprint([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentKind([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentDesignItemID([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ConfigurableFootprintParameters([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentDescription([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentVaultGUID([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentItemGUID([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentRevisionGUID([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentLibrary([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ManagedComponentLibraryLink([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_RoomDefinition([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_NetClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_DifferentialPairClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_DifferentialPairPositiveNet([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_DifferentialPairNegativeNet([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ChannelClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_Rule([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SchematicObject([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_PcbObject([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_PinPackageLength([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ClassClusterName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ExtraMember([MarshalAs(UnmanagedType.Interface)] IDocument argOwnerDocument, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentOfObject1, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentOfObject2);
        void CreateDifferenceObject_ParameterValue([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ParameterType([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignModuleProperties([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignModuleFileName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignPin([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignPinSwap([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ExtraSystemDesignPinInNet([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignPinNetName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignFunctionalBlock([MarshalAs(UnmanagedType.Interface)] IDocument argOwnerDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ExtraSystemDesignFunctionalBlock([MarshalAs(UnmanagedType.Interface)] IDocument argOwnerDocument, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentOfObject1, [MarshalAs(UnmanagedType.Interface)] IDMObject argParentOfObject2);
        void CreateDifferenceObject_SystemDesignConnectionProperties([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_SystemDesignPhysicalConnectionProperties([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ExtraObject([MarshalAs(UnmanagedType.Interface)] IDocument argOwnerDocument, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2);
        void CreateDifferenceObject_ExtraObject_2([MarshalAs(UnmanagedType.Interface)] IDifference_HierarchicalObject argOwnerDifference, [MarshalAs(UnmanagedType.Interface)] IDocument argOwnerDocument, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifference_HierarchicalPCBObject CreateDifferenceObject_HierarchicalPCBObject([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifference_HierarchicalPCBObject CreateDifferenceObject_HierarchicalPCBObject_2([MarshalAs(UnmanagedType.Interface)] IDifference_HierarchicalObject argOwnerDifference, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifference_HierarchicalSCHObject CreateDifferenceObject_HierarchicalSCHObject([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDifference_HierarchicalSCHObject CreateDifferenceObject_HierarchicalSCHObject_2([MarshalAs(UnmanagedType.Interface)] IDifference_HierarchicalObject argOwnerDifference, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ComponentParameters([MarshalAs(UnmanagedType.Interface)] IInterfaces argChanges, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_PinPropagationDelay([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ClearancesMatrix([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_PinPairName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_xSignalClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_xNetName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_xNetClassName([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_PinFunctions([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ReuseBlockDissolved([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
        void CreateDifferenceObject_ReuseBlockItemRevisionId([MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument1, [MarshalAs(UnmanagedType.Interface)] IDMObject argObjectInDocument2, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument1, [MarshalAs(UnmanagedType.Interface)] IDocument argDocument2);
    }
}
