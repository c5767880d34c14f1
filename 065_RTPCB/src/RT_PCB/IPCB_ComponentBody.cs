/*
 * Declares the COM contract for a component body, which extends the region contract with a name, a
 * 3D model, heights, 3D colour and opacity, a texture, snap points and an embedded board. The
 * model is built through ModelFactory_Create or Internal_ModelFactory_FromFilename, set with
 * SetModel and passed back through ModelFactory_Destroy, while RecreateModel, ValidateMesh and
 * SetState_FromModel take no arguments and so work on the model the body already holds. The
 * interface is IUnknown-based, so each member's place in the declaration fixes its slot.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A component body is a region: its shape is read and set as a region's.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentBody : IPCB_Region
    {
        string GetState_Name();

        void SetState_Name(string argValue);

        void SetState_Identifier(string argValue);

        string GetComponentBodyDesignator();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Model GetModel();

        void SetModel([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Model argModel);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Model ModelFactory_Create(RT_PCB.T3DModelType argModelType);

        /// <summary>
        /// The model is passed by ref, so after the call the caller's variable holds whatever the
        /// callee left in it.
        /// </summary>
        void ModelFactory_Destroy([MarshalAs(UnmanagedType.Interface)] ref RT_PCB.IPCB_Model argModel);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_Model Internal_ModelFactory_FromFilename(string argFileName, [MarshalAs(UnmanagedType.I1)] Boolean argEmbed);

        void RecreateModel();

        void ValidateMesh();

        void SetState_FromModel();

        RT_PCB.T3DModelType GetState_ModelType();

        void SetState_ModelType(RT_PCB.T3DModelType argValue);

        RT_PCB.TBoardSide GetBodyProjection();

        void SetBodyProjection(RT_PCB.TBoardSide argValue);

        int GetOverallHeight();

        void SetOverallHeight(int argValue);

        int GetStandoffHeight();

        void SetStandoffHeight(int argValue);

        /// <summary>
        /// The colour crosses as a plain unsigned integer, and the opacity below crosses as a
        /// float.
        /// </summary>
        uint GetBodyColor3D();

        void SetBodyColor3D(uint argValue);

        float GetBodyOpacity3D();

        void SetBodyOpacity3D(float argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetOverrideColor();

        void SetOverrideColor([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        string GetTexture();

        RT_PCB.TCoordPoint GetTextureCenter();

        RT_PCB.TCoordPoint GetTextureSize();

        double GetTextureRotation();

        void SetTexture(string argFileName);

        void SetTextureCenter(RT_PCB.TCoordPoint argValue);

        void SetTextureSize(RT_PCB.TCoordPoint argValue);

        void SetTextureRotation(double argValue);

        int GetState_SnapCount();

        void SetState_SnapCount(int argValue);

        /// <summary>
        /// Snap points are reached by argIndex and are 3D, while GetState_SnapCount and
        /// SetState_SnapCount hold their number.
        /// </summary>
        RT_PCB.TCoordPoint3D GetState_SnapPoint(int argIndex);

        void SetState_SnapPoint(int argIndex, RT_PCB.TCoordPoint3D argValue);

        int GetState_SnapPointX();

        int GetState_SnapPointY();

        void SetState_SnapPointX(int argValue);

        void SetState_SnapPointY(int argValue);

        /// <summary>
        /// Location returns a 2D point, unlike the 3D snap points.
        /// </summary>
        RT_PCB.TCoordPoint Location();

        RT_PCB.TUnit DisplayUnit();

        // The embedded board this body shows (null when it shows none).
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_EmbeddedBoard EmbeddedBoard();
    }
}
