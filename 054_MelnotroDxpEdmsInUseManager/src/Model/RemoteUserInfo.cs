using Melnotro.Sdk.DxpAppServer;
using System;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    public class RemoteUserInfo
    {
        /// <summary>
        /// Starts at construction time, so NeedUpdateAccount first becomes true one hour after the
        /// object is created.
        /// </summary>
        private DateTime updateAccountTime = DateTime.Now;

        // WS gives info only about last active sessions. 
        // If user actively worked, seats out, and comed back, then we know name and email only in WorkspaceUser
        // GlobalUser is better to use only if its not null, and it cancel out of WorkspaceUser
        private readonly IDSUser workspaceUser;
        private readonly IDSUser globalUser;

        /// <summary>
        /// Global user wins whenever present; workspace user is the fallback and is guaranteed
        /// non-null by the constructor.
        /// </summary>
        private IDSUser InnerUser => globalUser ?? workspaceUser;

        public RemoteUserInfo(IDSUser workspaceUser, IDSUser globalUser, string profilePictureFilePath, System.Drawing.Color color)
        {
            this.workspaceUser = workspaceUser ?? throw new ArgumentNullException(nameof(workspaceUser));
            this.globalUser = globalUser;

            Color = color;
            ProfilePictureFilePath = profilePictureFilePath;

            // Name fallback order: FullName, then FirstName plus LastName, then UserName; e.g.
            // empty FullName, "Ann" and "Lee" gives "Ann Lee".
            FullName = InnerUser.FullName;
            if (string.IsNullOrEmpty(FullName))
            {
                FullName = InnerUser.FirstName;
                if (!string.IsNullOrEmpty(InnerUser.LastName))
                {
                    // The space is added only with a last name, so a lone first name has no
                    // trailing space.
                    FullName += " " + InnerUser.LastName;
                }
            }

            if (string.IsNullOrEmpty(FullName))
            {
                FullName = InnerUser.UserName;
            }
        }

        public string FullName { get; }
        public string UserName => InnerUser.UserName;
        /// <summary>
        /// Always taken from the workspace user so it matches the ids carried in WS messages even
        /// when a global user is present.
        /// </summary>
        public string UserGuid => workspaceUser.UserId; // Equals to InnerUser.UserGuid, but WSMessages has only workspaceUser.UserGuid
        public string EMail => InnerUser.Email;
        public string ProfilePictureFilePath { get; }
        public System.Drawing.Color Color { get; }

        /// <summary>
        /// Uses local time; a clock change can shorten or extend the one hour window.
        /// </summary>
        public bool NeedUpdateAccount => DateTime.Now > updateAccountTime.AddHours(1);

        public void AccountWasUpdated()
        {
            updateAccountTime = DateTime.Now;
        }
    }
}
