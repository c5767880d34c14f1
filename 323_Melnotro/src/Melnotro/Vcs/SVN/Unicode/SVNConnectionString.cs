/*
 * Holds an SVN connection as separate strings (method, credentials, server, port, local repository
 * folder, subdirectory and working copy) and converts between them and single connection strings
 * or URLs. Parsing goes through DecodeRepositoryInfo, which writes straight into the backing
 * fields by reference. Building goes through EncodeRepositoryInfo, which takes only method, port
 * and path, so exported strings never carry a user name or password. The method 'file' selects the
 * local-folder field and backslash joining; any other method selects server, port and slash
 * joining. The GetState_/SetState_ pairs expose the same state to COM callers.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DXP;
using Melnotro.ResourceUtils;
using Melnotro.Vcs.Common.Classes;

namespace Melnotro.Vcs.SVN.Unicode
{
    // ************************************************************************************************
    //  SVNConnectionString
    // ************************************************************************************************

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class SVNConnectionString : SupportService, ISVNConnectionString
    {
        #region Connection info encoding/decoding

        /// <summary>
        /// Scheme prefix for local repositories. EncodeRepositoryInfo removes its backslash form
        /// from a relative path, then prepends it once.
        /// </summary>
        const string FileProtocol = @"file:///";

        #endregion

        #region Private Fields
        /// <summary>
        /// These fields are passed by ref into DecodeRepositoryInfo, so the import methods fill
        /// them without going through the properties.
        /// </summary>
        private string userName;
        private string password;
        private string method;
        private string networkRepositoryServer;
        private string networkRepositoryPort;
        private string fileRepositoryLocation;
        private string subDirectoryInRepository;
        private string workingCopyFullPath;
        /// <summary>
        /// Filled on the first read of SharpSVNProxy; ImportFrom_Copy does not copy it.
        /// </summary>
        private ISharpSVNProxy sharpSVNProxy;
        #endregion

        #region COM-Interface Methods
        /// <summary>
        /// Late-bound COM callers bind to the fixed dispatch ids 1166 to 1183, so renumbering them
        /// breaks existing callers. Each accessor forwards to the matching property or to an
        /// import/export method.
        /// </summary>
        [DispId(1166)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_UserName()
        {
            return this.UserName;
        }

        [DispId(1167)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_Password()
        {
            return this.Password;
        }

        [DispId(1168)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_Method()
        {
            return this.Method;
        }

        [DispId(1169)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_NetworkRepository_Server()
        {
            return this.NetworkRepositoryServer;
        }

        [DispId(1170)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_NetworkRepository_Port()
        {
            return this.NetworkRepositoryPort;
        }

        [DispId(1171)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_FileRepository_Location()
        {
            return this.FileRepositoryLocation;
        }

        [DispId(1172)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_SubDirectoryInRepository()
        {
            return this.SubDirectoryInRepository;
        }

        [DispId(1173)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_WorkingCopyFullPath()
        {
            return this.WorkingCopyFullPath;
        }

        [DispId(1174)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetState_AsURL()
        {
            // URL form with no extra sub-item appended; it contains no user name or password.
            return this.ExportTo_URL();
        }

        [DispId(1175)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_UserName(string value)
        {
            this.UserName = value;
        }

        [DispId(1176)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_Password(string value)
        {
            this.Password = value;
        }

        [DispId(1177)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_Method(string value)
        {
            this.Method = value;
        }

        [DispId(1178)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_NetworkRepository_Server(string value)
        {
            this.NetworkRepositoryServer = value;
        }

        [DispId(1179)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_NetworkRepository_Port(string value)
        {
            this.NetworkRepositoryPort = value;
        }

        [DispId(1180)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_FileRepository_Location(string value)
        {
            this.FileRepositoryLocation = value;
        }

        [DispId(1181)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_SubDirectoryInRepository(string value)
        {
            this.SubDirectoryInRepository = value;
        }

        [DispId(1182)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_WorkingCopyFullPath(string value)
        {
            this.WorkingCopyFullPath = value;
        }

        [DispId(1183)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetState_AsURL(string value)
        {
            // Parses a whole connection string with no repository root. Method, credentials and
            // port are replaced, and either the location and subdirectory (file) or the server and
            // subdirectory (network) are reset from it.
            this.ImportFrom_FullConnectionString(value);
        }
        #endregion COM-Interface Methods

        #region Public Interface
        // ************************************************************************************************
        //  Public Properties
        // ************************************************************************************************

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                this.userName = value;
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
            }
        }

        public string Method
        {
            get
            {
                return this.method;
            }
            set
            {
                this.method = value;
            }
        }

        public string NetworkRepositoryServer
        {
            get
            {
                return this.networkRepositoryServer;
            }
            set
            {
                this.networkRepositoryServer = value;
            }
        }

        public string NetworkRepositoryPort
        {
            get
            {
                return this.networkRepositoryPort;
            }
            set
            {
                this.networkRepositoryPort = value;
            }
        }

        public string FileRepositoryLocation
        {
            get
            {
                return this.fileRepositoryLocation;
            }
            set
            {
                this.fileRepositoryLocation = value;
            }
        }

        public string SubDirectoryInRepository
        {
            get
            {
                return this.subDirectoryInRepository;
            }
            set
            {
                this.subDirectoryInRepository = value;
            }
        }

        public string WorkingCopyFullPath
        {
            get
            {
                return this.workingCopyFullPath;
            }
            set
            {
                this.workingCopyFullPath = value;
            }
        }

        public ISharpSVNProxy SharpSVNProxy
        {
            get
            {
                // Created by SVNProxy.GetSharpSvnProxy on the first read and returned from the
                // cache on every later read.
                return sharpSVNProxy ?? (sharpSVNProxy = SVNProxy.GetSharpSvnProxy(this));
            }
        }
        #endregion

        /// <summary>
        /// Every string starts as empty rather than null, because the methods below call string
        /// methods such as Method.Equals on these values directly.
        /// </summary>
        public SVNConnectionString()
        {
            this.UserName = "";
            this.Password = "";
            this.Method = "";
            this.NetworkRepositoryServer = "";
            this.NetworkRepositoryPort = "";
            this.FileRepositoryLocation = "";
            this.SubDirectoryInRepository = "";
            this.WorkingCopyFullPath = "";
            this.sharpSVNProxy = null;
        }

        #region Import & Export
        // ************************************************************************************************
        //  Import & Export
        // ************************************************************************************************

        public string ExportTo_FullConnectionString(bool validate = false)
        {
            // Set the Destination String to Blank
            string connection_Info = String.Empty;

            // Check for connection data
            if (false == this.HasConnectionInfo())
                return connection_Info; // No connection data ... Return blank

            // Normalize directory attributes according to the selected protocol
            string rootSubDirectory;
            // For 'file', location and subdirectory are joined with backslashes and all slashes
            // become backslashes. validate is passed through, so a malformed path can make the Uri
            // constructor throw instead of being tolerated.
            if (StringUtils.SameText(Method, "file"))
            {
                rootSubDirectory = SVNUtil.AppendSubDirectory(FileRepositoryLocation, SubDirectoryInRepository, '\\');
                return EncodeRepositoryInfo(Method, string.Empty, SVNUtil.SlashesToBackSlashes(rootSubDirectory), validate);
            }
            
            rootSubDirectory = SVNUtil.AppendSubDirectory(NetworkRepositoryServer, SubDirectoryInRepository, '/');
            return EncodeRepositoryInfo(Method, this.NetworkRepositoryPort, rootSubDirectory, validate);
        }

        /// <summary>
        /// Unlike ExportTo_FullConnectionString, there is no HasConnectionInfo check and no
        /// validation, subItemToConnection is appended after the subdirectory, and in the file
        /// branch slashes are not converted to backslashes.
        /// </summary>
        public string ExportTo_URL(string subItemToConnection = "")
        {
            string url = String.Empty;

            // Normalize directory attributes according to the selected protocol
            string rootSubDirectory;
            if (StringUtils.SameText(Method, "file"))
            {
                rootSubDirectory = SVNUtil.AppendSubDirectory(FileRepositoryLocation, SubDirectoryInRepository, '\\');
                rootSubDirectory = SVNUtil.AppendSubDirectory(rootSubDirectory, subItemToConnection, '\\');
                url = EncodeRepositoryInfo(Method, string.Empty, rootSubDirectory);
            }
            else
            {
                rootSubDirectory = SVNUtil.AppendSubDirectory(NetworkRepositoryServer, SubDirectoryInRepository, '/');
                rootSubDirectory = SVNUtil.AppendSubDirectory(rootSubDirectory, subItemToConnection, '/');
                url = EncodeRepositoryInfo(Method, this.NetworkRepositoryPort, rootSubDirectory);
            }

            // fix back the protocol, to be sent in the SVN parameters
            url = url.Replace("svn ssh:", "svn+ssh:");
            return url;
        }

        /// <summary>
        /// repositoryRoot, when non-empty, gives the repository root so a file path can be split
        /// into location and subdirectory; network strings ignore it.
        /// </summary>
        public void ImportFrom_FullConnectionString(string fullConnectionString, string repositoryRoot = "")
        {
            var subDirectoryPath = String.Empty;

            // Method, user name, password and port are overwritten, and emptied when the string
            // lacks them. The path goes to a local so it can be split below.
            DecodeRepositoryInfo(fullConnectionString, ref this.method, ref this.userName, ref this.password,
                ref this.networkRepositoryPort, ref subDirectoryPath);
            if (StringUtils.SameText(Method, "file"))
            {
                if (!string.IsNullOrEmpty(repositoryRoot))
                {
                    // Decoding the root overwrites method, credentials and port again with the
                    // root's values and writes its path into the location field.
                    DecodeRepositoryInfo(repositoryRoot, ref this.method, ref this.userName, ref this.password,
                        ref this.networkRepositoryPort, ref this.fileRepositoryLocation);
                }
                else
                {
                    // Without a root, the whole decoded path (after SVNUtil.RemoveSlash) becomes
                    // the location, so only text beyond that prefix can end up in the
                    // subdirectory.
                    this.FileRepositoryLocation = SVNUtil.RemoveSlash(subDirectoryPath);
                }

                var relativeSubDirectory = string.Empty;
                // Example: path C:\Repos\A\trunk with location C:\Repos\A leaves \trunk, which
                // then goes through BackSlashesToSlashes. A path that does not start with the
                // location gives an empty subdirectory.
                if (subDirectoryPath.StartsWith(this.FileRepositoryLocation))
                {
                    relativeSubDirectory = subDirectoryPath.Substring(this.FileRepositoryLocation.Length);
                }

                this.SubDirectoryInRepository = SVNUtil.BackSlashesToSlashes(relativeSubDirectory);
                return;
            }

            // Example: host/repo/trunk gives server host and subdirectory /repo/trunk, keeping the
            // leading slash. A path with no slash becomes the server alone, with an empty
            // subdirectory.
            subDirectoryPath = SVNUtil.BackSlashesToSlashes(subDirectoryPath);
            var slashIndex = subDirectoryPath.IndexOf('/');
            if (slashIndex >= 0)
            {
                this.NetworkRepositoryServer = subDirectoryPath.Substring(0, slashIndex);
                this.SubDirectoryInRepository = subDirectoryPath.Substring(slashIndex);
                return;
            }

            this.NetworkRepositoryServer = subDirectoryPath;
            this.SubDirectoryInRepository = string.Empty;
        }

        /// <summary>
        /// Copies the eight string fields by property; the cached proxy of this instance is left as
        /// it is.
        /// </summary>
        public void ImportFrom_Copy(SVNConnectionString connectionString)
        {
            this.UserName = connectionString.UserName;
            this.Password = connectionString.Password;
            this.Method = connectionString.Method;
            this.NetworkRepositoryServer = connectionString.NetworkRepositoryServer;
            this.NetworkRepositoryPort = connectionString.NetworkRepositoryPort;
            this.FileRepositoryLocation = connectionString.FileRepositoryLocation;
            this.SubDirectoryInRepository = connectionString.SubDirectoryInRepository;
            this.WorkingCopyFullPath = connectionString.WorkingCopyFullPath;
        }

        /// <summary>
        /// Only the password field receives the decoded value. Everything else goes to throwaway
        /// locals, and a string without credentials sets the password to empty.
        /// </summary>
        public void ImportPasswordFrom_FullConnnectionString(string fullConnectionString)
        {
            var tmpMethod = String.Empty;
            var tmpUserName = String.Empty;
            var tmpNetworkRepositoryPort = String.Empty;
            var tmpSubDirectoryInRepository = String.Empty;

            this.DecodeRepositoryInfo(fullConnectionString, ref tmpMethod, ref tmpUserName, ref this.password,
                ref tmpNetworkRepositoryPort, ref tmpSubDirectoryInRepository);
        }

        /// <summary>
        /// Encodes the repository root without the subdirectory: the folder location when the
        /// method is 'file' (ignoring case), otherwise server plus port.
        /// </summary>
        public string GetRepositoryOnlyPath(bool withPassword)
        {
            if (Method.Equals("file", StringComparison.OrdinalIgnoreCase))
            {
                return EncodeRepositoryInfo(Method, string.Empty, FileRepositoryLocation);
            }

            return EncodeRepositoryInfo(Method, NetworkRepositoryPort, NetworkRepositoryServer);
        }
        #endregion

        #region Internal Redirection Methods
        /// <summary>
        /// True when a server or a local folder is set. The method is not checked, so a server
        /// alone counts even when the method is 'file'.
        /// </summary>
        public bool HasConnectionInfo()
        {
            if ((!string.IsNullOrEmpty(NetworkRepositoryServer)) || (!string.IsNullOrEmpty(FileRepositoryLocation)))
            {
                return true;
            }

            return false;
        }
        #endregion

        private void DecodeRepositoryInfo(string info, ref string method, ref string userName,
            ref string password, ref string port, ref string path)
        {
            method = "file";
            path = string.Empty;
            userName = string.Empty;
            password = string.Empty;
            port = string.Empty;
            if (string.IsNullOrEmpty(info))
            {
                return;
            }

            var ixProtocol = info.IndexOf(':');
            // Text with no colon at all is kept as a file path exactly as given.
            if (ixProtocol < 0)
            {
                path = info;
                return;
            }

            method = info.Substring(0, ixProtocol);
            if (StringUtils.SameText(method, "file"))
            {
                if (Uri.TryCreate(info, UriKind.RelativeOrAbsolute, out var uri))
                {
                    path = uri.LocalPath;
                }
                else
                {
                    path = info;
                }
            }
            else
            {
                path = info.Substring(ixProtocol + 3);
                // The last '@' ends the credentials, so an '@' inside them stays in the
                // credential. In the trace, credential is bob:pw and path is host:3690/repo.
                var ixCredentialsSeparator = path.LastIndexOf("@");
                if (ixCredentialsSeparator >= 0)
                {
                    var credential = path.Substring(0, ixCredentialsSeparator);
                    path = path.Substring(ixCredentialsSeparator + 1);
                    // The first ':' splits user from password, so a password may contain ':' but a
                    // user name may not. In the trace, user is bob and password is pw.
                    var ixPasswordSeparator = credential.IndexOf(':');
                    if (ixPasswordSeparator >= 0)
                    {
                        userName = credential.Substring(0, ixPasswordSeparator);
                        password = credential.Substring(ixPasswordSeparator + 1);
                    }
                    else
                    {
                        userName = credential;
                        password = string.Empty;
                    }
                }

                // A port is taken only when a colon comes before the first slash: host:3690/repo
                // gives port 3690 and path host/repo. With no slash, IndexOf returns -1 and the
                // colon stays in the path.
                var ixColonSeparator = path.IndexOf(':');
                var ixFirstSlash = path.IndexOf('/');
                if (ixColonSeparator > 0 && ixColonSeparator < ixFirstSlash)
                {
                    port = path.Substring(ixColonSeparator + 1, ixFirstSlash - ixColonSeparator - 1);
                    path = path.Substring(0, ixColonSeparator) + path.Substring(ixFirstSlash);
                }
            }

            path = SVNUtil.FileUrlToLocalPath(path);
        }

        /// <summary>
        /// validate makes the file branch use the Uri constructor, which throws UriFormatException
        /// on a bad path, rather than TryCreate. Credentials are never part of the result.
        /// </summary>
        private string EncodeRepositoryInfo(string method, string port, string path, bool validate = false)
        {
            if (StringUtils.SameText(method, "file"))
            {
                if (string.IsNullOrEmpty(path))
                {
                    return string.Empty;                         
                }
                     

                Uri uri = null;
                if (validate)
                {
                    uri = new Uri(path, UriKind.RelativeOrAbsolute);
                }
                else
                {
                    Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out uri);
                }
                
                if (uri != null && uri.IsAbsoluteUri)
                {
                    return uri.AbsoluteUri;
                }

                // if the path protocol is file, remove it before encoding to avoid escape character issues
                var fileProtocol = SVNUtil.SlashesToBackSlashes(FileProtocol);
                var encodedPath = path.StartsWith(fileProtocol, StringComparison.OrdinalIgnoreCase) ? path.Substring(fileProtocol.Length) : path;
                return FileProtocol + SVNUtil.LocalPathToFileUrl(encodedPath);
            }

            if (!string.IsNullOrEmpty(method))
            {
                var repoPath = SVNUtil.BackSlashesToSlashes(path);
                if (!string.IsNullOrEmpty(port))
                {
                    var firstSlashIndex = repoPath.IndexOf('/');
                    if (firstSlashIndex > 0)
                    {
                        repoPath = repoPath.Substring(0, firstSlashIndex) + ":" + port + repoPath.Substring(firstSlashIndex);
                    }
                    else
                    {
                        repoPath = repoPath + ":" + port;
                    }
                }

                repoPath = method + "://" + repoPath;
                return repoPath;
            }

            // An empty method gives an empty string whatever the path and port.
            return string.Empty;
        }
    }
}
