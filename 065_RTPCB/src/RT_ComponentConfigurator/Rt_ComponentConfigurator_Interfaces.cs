/*
 * Declares IUnknown-based COM interfaces, each with a fixed GUID, for component configuration work
 * across the managed and native boundary. IConfiguratorManager returns an IComponentConfigurator
 * for a name string. Those configurators take schematic components or workspace parts and answer
 * with BSTR strings or single-byte success flags. The other four interfaces each declare one
 * method. Because calls bind by vtable slot, the member order in every interface is part of the
 * contract.
 */
namespace RT_ComponentConfigurator
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Most methods take the schematic component as an [In] interface pointer and return either a
    /// one-byte bool or a BSTR. The last two methods take an IPart instead.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("49DD1DD9-DBB4-49F5-83E0-049CB82FE320")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentConfigurator
    {
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConfiguratorName();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameters([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfigureComponent([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        void SetConfigurationParametersToDefault([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
 
        /// <summary>
        /// GenerateNetlist is declared twice. COM binds by slot, not by name, so the two overloads
        /// are separate entries. Counting IUnknown's three slots as 0 to 2, this one is slot 7 and
        /// the three-string version below is slot 9; swapping them would send each call to the
        /// other's native code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GenerateNetlist([In()] [MarshalAs(UnmanagedType.BStr)] string argParameters, [In()] [MarshalAs(UnmanagedType.BStr)] string argFileName);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfigureComponentParametrically([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent, [In()] [MarshalAs(UnmanagedType.BStr)] string argParamString);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GenerateNetlist([In()] [MarshalAs(UnmanagedType.BStr)] string argParameters, [In()] [MarshalAs(UnmanagedType.BStr)] string argExtendedParams, [In()] [MarshalAs(UnmanagedType.BStr)] string argFileName);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsChildCoreUsed([In()] [MarshalAs(UnmanagedType.BStr)] string argChildCoreName, [In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVerilogSupported();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateReport([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetConfigurationValues([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GenerateSoftwareCode([In()] [MarshalAs(UnmanagedType.BStr)] string argInstanceName, [In()] [MarshalAs(UnmanagedType.BStr)] string argConfigurationValues, [MarshalAs(UnmanagedType.Interface)] Rt_EmbeddedCode.IEmbeddedCode argHeaderFile, [MarshalAs(UnmanagedType.Interface)] Rt_EmbeddedCode.IEmbeddedCode argSourceFile);
        
        /// <summary>
        /// The string is passed by reference with BSTR marshaling, so the native side receives the
        /// current value and can hand back a replacement in the same argument.
        /// </summary>
        void Import_FromDialog([MarshalAs(UnmanagedType.BStr)] ref string argEncodedParamString);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateSymbol([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        
        /// <summary>
        /// Both encoded strings are by-value parameters, so they marshal in the caller-to-callee
        /// direction only, even without [In].
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreConfigurableParametersEquivalent([MarshalAs(UnmanagedType.BStr)] string argEncodedParamString, [MarshalAs(UnmanagedType.BStr)] string argBEncodedParamString);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParametersFromPart([In()] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IPart argPart);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsChildCoreUsedByPart([In()] [MarshalAs(UnmanagedType.BStr)] string argChildCoreName, [In()] [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IPart argPart);
    }
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("09ACDAA3-C4E9-471B-920F-CBAC4FB91AB5")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfiguratorManager
    {
        
        /// <summary>
        /// The configurator comes back as a COM interface pointer; a null pointer from the native
        /// side reaches managed code as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ComponentConfigurator.IComponentConfigurator GetConfigurator([In()] [MarshalAs(UnmanagedType.BStr)] string argConfiguratorName);
        
        /// <summary>
        /// GetCount and GetNames(int) give index-based access to names through separate calls, one
        /// vtable slot each.
        /// </summary>
        int GetCount();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNames(int argIndex);
    }
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("E7856964-D30A-4500-AF50-EB6F2649BD8B")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConfiguratorTest
    {
        
        /// <summary>
        /// The single parameterless method sits in slot 3, the first after IUnknown's three; the
        /// same holds for IFootprintConfigurator below.
        /// </summary>
        void DoNotUse_RunCommand_0();
    }
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("5BCA368A-7245-4CFD-BD6E-936C4F6909E4")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFootprintConfigurator
    {
        
        void DoNotUse_CreateFootprint_0();
    }
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("F7EEDA65-6112-453B-B6E9-DF5F633D388C")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INexusDeviceConfigurator
    {
        
        /// <summary>
        /// Takes one BSTR and returns another.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceName([MarshalAs(UnmanagedType.BStr)] string argConfiguratorString);
    }
    
    [ComVisibleAttribute(true)]
    [GuidAttribute("C83C319A-2DF0-4B6D-8468-89825EA1D353")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOpenBusComponentConfigurator
    {
        
        /// <summary>
        /// Returns no value; the component is passed as an [In] interface pointer.
        /// </summary>
        void AutoUpdateConfiguration([In()] [MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
    }
}
