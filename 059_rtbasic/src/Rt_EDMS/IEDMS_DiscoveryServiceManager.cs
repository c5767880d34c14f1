/*
 * Declares the COM-visible interface through which callers look up service endpoint URLs and check
 * feature support. Most members are parameterless getters that each return one URL as a BSTR.
 * GetServiceURL selects an endpoint by a service type string, and the two generator methods build
 * a URL from a session, a service kind and an object id. Because the interface is IUnknown-based,
 * COM callers reach each method by its slot in declaration order, so new members belong at the end
 * and existing ones must not move.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using RT_CommonInterfaces;
using rt_basic;
using rt_common;
using rt_desktop;

#pragma warning disable CA1416
#nullable disable
namespace Rt_EDMS
{
  [ComVisible(true)]
  [Guid("4B2EC4A2-057B-11E3-AEB2-D9BC6188709B")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IEDMS_DiscoveryServiceManager
  {
    /// <summary>
    /// The argument is marshaled in only ([In]), so any change the callee makes to it is not copied
    /// back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetServiceURL(
      [MarshalAs(UnmanagedType.BStr), In] string argServiceType);

    [return: MarshalAs(UnmanagedType.BStr)]
    string VaultUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string CMServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string IDServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string AcquisitionServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string AppRegistryServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ProjectsServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string CommentsServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string VSCServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string SimpleLockServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string LibraryServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string CloudVCSServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string CMPaymentServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string EDSUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string TaskServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string SettingsServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string SearchTemplatesServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string PushServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string LicenseManagerUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string PlmSyncServiceURL();

    [return: MarshalAs(UnmanagedType.BStr)]
    string MasterSyncAgentUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ProjectsUIUrl();

    /// <summary>
    /// The result is marshaled as a one-byte boolean (I1) rather than the four-byte default, so the
    /// native side must return a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsFeatureSupported([MarshalAs(UnmanagedType.BStr), In] string argFeatureName);

    [return: MarshalAs(UnmanagedType.BStr)]
    string InvitationServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ISRServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string LMUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string SearchServiceUrl();

    /// <summary>
    /// argIncludeAuthToken is passed as a one-byte boolean and argTTL as a plain 32-bit int, and
    /// the result comes back as a BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GenerateServiceUrl(
      [MarshalAs(UnmanagedType.BStr)] string argSessionId,
      [MarshalAs(UnmanagedType.BStr)] string argServiceKind,
      [MarshalAs(UnmanagedType.BStr)] string argObjectId,
      [MarshalAs(UnmanagedType.I1)] bool argIncludeAuthToken,
      int argTTL);

    [return: MarshalAs(UnmanagedType.BStr)]
    string InUseServiceUrl();

    /// <summary>
    /// Unlike GenerateServiceUrl, this variant also returns an error code and an error message
    /// through two out BSTR parameters, which the marshaler copies back to the caller after the
    /// call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GenerateServiceUrlEx(
      [In, MarshalAs(UnmanagedType.BStr)] string argSessionID,
      [MarshalAs(UnmanagedType.BStr), In] string argServiceKind,
      [In, MarshalAs(UnmanagedType.BStr)] string argObjectId,
      [MarshalAs(UnmanagedType.I1)] bool argIncludeAuthToken,
      int argTTL,
      [MarshalAs(UnmanagedType.BStr)] out string argErrorCode,
      [MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);

    /// <summary>
    /// These later URL getters follow the same BSTR-returning pattern, and their position after the
    /// generator methods is part of the vtable layout.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string LibraryHealthServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DictionariesServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string PartCatalogServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ManagedLibrariesServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string RequirementsServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string AuthServiceUrl();

    [return: MarshalAs(UnmanagedType.BStr)]
    string ActionWaitServiceUrl();
  }
}

#pragma warning restore CA1416
