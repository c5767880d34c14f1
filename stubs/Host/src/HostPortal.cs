// Stands in for the native host program's portal connection (RT_ClientServerInterface.IDXPPortal),
// the sign-in service: the host stand-in reaches no portal, so no user is signed in, there is no
// session and no service address; a sign-in is printed and leaves the user signed out.
using System;
using System.IO;
using RT_ClientServerInterface;

namespace Host
{
    public class HostPortal : IDXPPortal
    {
        private readonly TextWriter output;

        public HostPortal(TextWriter output)
        {
            this.output = output;
        }

        public String UserName() => String.Empty;

        public String FullName() => String.Empty;

        public bool LoggedIn() => false;

        public String PortalSessionHandle() => null;

        public String GetContentVaultServiceUrl() => String.Empty;

        public String GetPRT_GlobalServiceUrl(String argServiceName) => String.Empty;

        public void Login(bool argSilent) => output.WriteLine("Host: portal sign-in" + (argSilent ? " (silent)" : String.Empty) + ": no portal, signed out");

        public void Login(bool argSilent, String argCaption, TLoginOptionSet argOptions) => Login(argSilent);

        public String Password() => String.Empty;
    }
}
