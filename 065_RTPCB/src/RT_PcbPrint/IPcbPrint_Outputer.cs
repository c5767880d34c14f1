using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS1591

namespace RT_PcbPrint
{
	[ComVisible(true)]
	[Guid("9925F2C4-B82E-43A3-A8FD-9BAA670B2BB3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPcbPrint_Outputer : RT_Workspace.IOutputer, RT_Workspace.IDMObject
	{
		nint DM_ObjectAdress();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IParameter DM_Parameters(int argIndex);
		int DM_ParameterCount();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsInferredObject();
		int DM_LocationX();
		int DM_LocationY();
		int DM_GeneralField();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_LocationString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_LongDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_ShortDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_ObjectKindString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_ObjectKindStringForCrossProbe();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_PrimaryCrossProbeString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_SecondaryCrossProbeString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_FullCrossProbeString();
		int DM_ImageIndex();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IDocument DM_OwnerDocument();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_OwnerDocumentName();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_OwnerDocumentFullPath();
		int DM_CurrentSheetInstanceNumber();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_ValidForNavigation();
		int DM_NetIndex_Flat();
		int DM_NetIndex_Sheet();
		int DM_NetIndex_SubNet();
		int DM_SheetIndex_Logical();
		int DM_SheetIndex_Physical();
		nint DM_PCBObjectHandle();
		nint DM_SCHObjectHandle();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_PcbHandle();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_SchHandle();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IVHDLEntity DM_VHDLEntity();
		[return: MarshalAs(UnmanagedType.Interface)]
		object DM_GetVCSProject();
		void DM_SetVCSProject(
#if (MELNOTRO_PACK_BUILD)
			[In,
#else
			[
#endif
			MarshalAs(UnmanagedType.Interface)] object argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);
		RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
		void DM_ParameterChangesClear();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetStringParameterValue(
#if (MELNOTRO_PACK_BUILD)
			[In, MarshalAs(UnmanagedType.BStr)]
#else
			[MarshalAs(UnmanagedType.BStr)]
#endif
			string argParameterName);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IParameter DM_GetParameterByName(
#if (MELNOTRO_PACK_BUILD)
			[In, MarshalAs(UnmanagedType.BStr)]
#else
			[MarshalAs(UnmanagedType.BStr)]
#endif
			string argParameterName);
		void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
		void DM_DoCrossProbeBase();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsDDMObject();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsDDMHarnessObject();
		rt_basic.TRect DM_BoundingRectangle();
		rt_basic.TRect DM_BoundingRectangle_Full();
		rt_basic.TRect DM_BoundingRectangle_Designator();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsObjectDestroyed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_IsPartOfReuseBlock();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_ViewName();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GeneratorName();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_EditProperties();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_Generate_OutputFilesTo([MarshalAs(UnmanagedType.BStr)] string argOutputDirectory, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameterOverrides);
		[return: MarshalAs(UnmanagedType.I1)]
		// Overload to generate a single output file from this specific outputer.
		bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argGeneratedFilename);

		void DM_SetPrintScale(double argPrintScale);
		void DM_SetPrintMode([MarshalAs(UnmanagedType.I1)] bool argFitPrintToPage);
		void DM_SetDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocPath);
		void DM_ClearParameters();
		void DM_AddParameter([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
		void DM_DeleteParameter(int argIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_Generate_Report([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilename,
			[MarshalAs(UnmanagedType.BStr)] ref string argTemplateFilename);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_Generate_OutputFiles([MarshalAs(UnmanagedType.BStr)] ref string argGeneratedFilenames);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_Workspace.IPredefinedOutput DM_PredefinedOutput();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DM_SupportsVariants();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetState_VariantName();
		void DM_SetState_VariantName(
#if (MELNOTRO_PACK_BUILD)
			[In,
#else
			[
#endif
			MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetDescription();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetDocumentPath();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetDocumentKind();
		void DM_SetViewName(
#if (MELNOTRO_PACK_BUILD)
			[In,
#else
			[
#endif
			MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_SharedConfiguration();
		void DM_SetConfigurationLevelVariant([MarshalAs(UnmanagedType.BStr)] string argVariant);
		void DM_ClearConfigurationLevelVariant();
		RT_Workspace.TOutputCategory DM_GetOutputCategory();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetViewName();
		[return: MarshalAs(UnmanagedType.BStr)]
		string DM_GetRawDocumentPath();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBPrint_PrintOut GetState_PrintOut(int argIndex);
		int GetState_PrintOutCount();
		TPCBPrintArea GetState_PrintArea();
		Pcbtypes.TCoordPoint GetState_PrintAreaLowerLeftCorner();
		Pcbtypes.TCoordPoint GetState_PrintAreaUpperRightCorner();
		RT_PCB.TDesignatorDisplayMode GetState_DesignatorDisplayMode();
		void SetState_PrintArea(TPCBPrintArea argValue);
		void SetState_PrintAreaLowerLeftCorner(Pcbtypes.TCoordPoint argValue);
		void SetState_PrintAreaUpperRightCorner(Pcbtypes.TCoordPoint argValue);
		void SetState_DesignatorDisplayMode(RT_PCB.TDesignatorDisplayMode argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBPrint_PrintOut AddPrintOut(
#if (MELNOTRO_PACK_BUILD)
				[In,
#else
				[
#endif
				MarshalAs(UnmanagedType.BStr)] string argPrintOutName);
		void RemovePrintout([MarshalAs(UnmanagedType.Interface)] ref IPCBPrint_PrintOut argPrintOut);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPcbPrintPreferences PcbPrintPreferences();
	}
}
