// Stands in for the native host program's licence UI manager, which it hands to the licence
// management frame (part 106: its Entry, created by name through DotNetSupport's CreateObject, as
// the host creates it, asked for the frame with --licence-frame <Melnotro.License.FrameViews.dll>).
// The stand-in has no licence and grants none: no licence is listed, the account and the private
// server are not connected and refuse to connect, every licence action is refused; each request is
// printed ("Host: licence manager: ...").
using System;
using System.IO;
using System.Runtime.Remoting;
using Melnotro.DotNetSupport;
using RT_CommonInterfaces;
using RT_LicenseManagement;

namespace Host
{
    public sealed class HostLicenseUIManager : ILicenseUIManager
    {
        public const String EntryClass = "Melnotro.License.FrameViews.Entry";

        private readonly TextWriter output;

        public HostLicenseUIManager(TextWriter output) => this.output = output;

        /// <summary>
        /// Creates the frame's entry by name and asks it for the licence management frame, as the
        /// host does when its licence page opens. Exit code 0 when a frame came back, 1 when the entry
        /// could not be created, 3 when the frame could not be made.
        /// </summary>
        public static Int32 ShowFrame(IDotNetTools tools, String pluginPath, TextWriter output)
        {
            ILicenseFrameFactory factory;
            try
            {
                var handle = tools.CreateObject(pluginPath, EntryClass);
                factory = (ILicenseFrameFactory)(handle is ObjectHandle objectHandle ? objectHandle.Unwrap() : handle);
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: licence frame {EntryClass} in {pluginPath} could not be created: {Program.Describe(ex)}");
                return 1;
            }
            try
            {
                var frame = factory.GetLicenseManagementFrame(new HostLicenseUIManager(output));
                output.WriteLine($"Host: licence frame shown ({frame?.GetType().Name})");
                return 0;
            }
            catch (Exception ex)
            {
                output.WriteLine($"Host: licence frame could not be shown: {Program.Describe(ex)}");
                return 3;
            }
        }

        private Boolean Refuse(String what)
        {
            this.output.WriteLine($"Host: licence manager: {what} refused");
            return false;
        }

        public ILMBaseUserInfo GetAccountInfo() => new User(this, "account sign-in");

        public ILMBaseUserInfo GetPrivateServerInfo() => new User(this, "private server connection");

        public Int32 GetLicenseCount()
        {
            this.output.WriteLine("Host: licence manager: no licences");
            return 0;
        }

        public ILMLicense GetLicense(Int32 argIndex) => throw new ArgumentOutOfRangeException(nameof(argIndex));

        public void RefreshLicenseInfo(Boolean argShowErrorMsg) => this.output.WriteLine("Host: licence manager: licence information refreshed (no licences)");

        public Boolean CanGetViewerLicense() => Refuse("viewer licence");

        public Boolean GetViewerLicense() => Refuse("viewer licence");

        public Boolean RequestTrialLicense() => Refuse("trial licence");

        public void AddStandaloneLicense() => Refuse("standalone licence file");

        public void ReactivateStandalone(String argUniqueId) => Refuse($"reactivation of {argUniqueId}");

        public IStrings GetKnownServers() => new Strings();

        public Boolean CanReconnectToKnownServer(String argServerName) => Refuse($"connection to {argServerName}");

        public Boolean ReconnectToKnownServer(String argServerName) => Refuse($"connection to {argServerName}");

        public Boolean CanRemovePrivateServer() => false;

        public void RemovePrivateServer() => Refuse("removal of the private server");

        public Boolean CanForceReturnLease(String argLicenseUniqueId, String argSeatGUID) => false;

        public void ForceReturnLease(String argLicenseUniqueId, String argSeatGUID) => Refuse($"return of seat {argSeatGUID}");

        public IStrings GetLicenseUniqueIdsBySerialNumber(Int64 argSerialNumber) => new Strings();

        public void OpenAccountPage(String argPage, String argLicenseId) => this.output.WriteLine($"Host: licence manager: account page {argPage} (offline, not opened)");

        /// <summary>The account or private server: not connected, and refuses to connect.</summary>
        private sealed class User : ILMBaseUserInfo
        {
            private readonly HostLicenseUIManager manager;
            private readonly String what;

            public User(HostLicenseUIManager manager, String what)
            {
                this.manager = manager;
                this.what = what;
            }

            public Boolean GetIsConnected() => false;
            public String GetUserName() => String.Empty;
            public String GetUserInitials() => String.Empty;
            public String GetCompanyName() => String.Empty;
            public String GetSubscriptionLevel() => String.Empty;
            public Boolean GetIsAdmin() => false;
            public Boolean CanConnect() => this.manager.Refuse(this.what);
            public void Connect() => this.manager.Refuse(this.what);
            public Boolean CanDisconnect() => false;
            public void Disconnect() { }
        }

        private sealed class Strings : System.Collections.Generic.List<String>, IStrings
        {
            public Int32 GetCount() => Count;
            public String GetItem(Int32 argIndex) => this[argIndex];
            public new void Add(String argValue) => base.Add(argValue);
            public new Int32 IndexOf(String argValue) => base.IndexOf(argValue);
        }
    }
}
