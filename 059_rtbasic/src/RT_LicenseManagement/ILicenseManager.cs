/*
 * Declares two IUnknown-based COM interfaces for license management. One covers a user's identity,
 * admin flag and connection. The other covers a single license's names, expiry dates, seats,
 * identity, type, source and state. Every action comes paired with a Can query returning a
 * one-byte bool, for connecting, disconnecting, using, roaming, releasing and saving.
 */
using System.Runtime.InteropServices;
//===============================================================
namespace RT_LicenseManagement;
//===============================================================

[ComVisible(true)]
[Guid("38B72F05-EAA7-4C61-8A89-4F6F08BC0959")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILMBaseUserInfo {

[return: MarshalAs(UnmanagedType.I1)]
    bool GetIsConnected();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetUserName();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetUserInitials();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetCompanyName();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetSubscriptionLevel();
[return: MarshalAs(UnmanagedType.I1)]
    bool GetIsAdmin();

[return: MarshalAs(UnmanagedType.I1)]
    bool CanConnect();
void Connect();

[return: MarshalAs(UnmanagedType.I1)]
    bool CanDisconnect();
void Disconnect();

} // ILMBaseUserInfo
//===============================================================

[ComVisible(true)]
[Guid("DD7E58D3-E8DD-498A-BEE7-B13F766FF6B4")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILMLicense {

[return: MarshalAs(UnmanagedType.BStr)]
    string GetLicenseName();
[return: MarshalAs(UnmanagedType.BStr)]
    string GetProductName();

double GetLicenseExpiryDate();
double GetSubscriptionExpiryDate();

int GetMaxSeats();
int GetSeatCount();

/// <summary>
/// Seats can be reached either by integer index or by a GUID passed as a BSTR.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
    ILMSeatInfo GetSeatInfo(int argIndex);
[return: MarshalAs(UnmanagedType.Interface)]
    ILMSeatInfo GetSeatByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);

/// <summary>
/// Enum results such as TLicenseInUse are marshaled as their underlying integer type, so the native
/// enum must match in both size and values.
/// </summary>
TLicenseInUse GetInUse();

/// <summary>
/// The serial number is a 64-bit value, unlike the four-byte seat counts.
/// </summary>
long GetSerialNumber();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetGUID();

TLicenseType GetLicenseType();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetGeoScope();

TLicenseSource GetSource();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetUniqueId();

TLicenseState GetState();

[return: MarshalAs(UnmanagedType.BStr)]
    string GetActivationCode();
[return: MarshalAs(UnmanagedType.I1)]
    bool GetIsPlatform();

[return: MarshalAs(UnmanagedType.I1)]
    bool CanUse();
void UseLicense();

[return: MarshalAs(UnmanagedType.I1)]
    bool CanRoam();
void RoamLicense();

[return: MarshalAs(UnmanagedType.I1)]
    bool CanRelease();
/// <summary>
/// argSilent is marshaled as a one-byte bool, like every other bool in these two interfaces.
/// </summary>
void ReleaseLicense([MarshalAs(UnmanagedType.I1)] bool argSilent);

[return: MarshalAs(UnmanagedType.I1)]
    bool CanSave();
void SaveAsFile();

} // ILMLicense
//===============================================================
