/*
 * COM interface for a 3D key frame that extends RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame. It
 * pairs getters and setters for subtitle, time, look-at point, eye rotation, zoom and bending
 * degree, and adds members for cloning, board-camera setup and parameter import and export.
 */
using System.Runtime.InteropServices;

namespace PCB3DMovieMakerInterfaces;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("16A2EF6F-3A3B-4EE5-8650-92C0DC89C6E9")]
public interface IPCB3DKeyFrame : RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame
{
	/// <summary>
	/// ID and Duration, below, have getters but no setters here.
	/// </summary>
	int GetState_ID();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_SubTitle();
	void SetState_SubTitle([In][MarshalAs(UnmanagedType.BStr)] string argName);
	double GetState_Time();
	void SetState_Time([In] double argTime);
	/// <summary>
	/// Look-at and eye rotation cross as D3DX structs passed by value.
	/// </summary>
	D3DX9.TD3DXVector3 GetState_LookAt();
	void SetState_LookAt([In] D3DX9.TD3DXVector3 argLookAt);
	D3DX9.TD3DXQuaternion GetState_EyeRotation();
	void SetState_EyeRotation([In] D3DX9.TD3DXQuaternion argEyeRotation);
	double GetState_Zoom();
	void SetState_Zoom([In] double argZoom);
	double GetState_Duration();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame Clone([In][MarshalAs(UnmanagedType.Interface)] RT_PCB3DMovieMakerInterface.IPCB_3DKeyFrame argClonedFrame);
	/// <summary>
	/// Bending degree is single-precision, while time, zoom and duration are doubles.
	/// </summary>
	float GetState_BendingDegree();
	void SetState_BendingDegree(float argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_BoardCameraFrom_KeyFrame();
	/// <summary>
	/// Parameters are typed as object and marshalled as a COM interface, so any COM object can be
	/// passed.
	/// </summary>
	void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] object argParameters);
	void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] object argParameters);
}
