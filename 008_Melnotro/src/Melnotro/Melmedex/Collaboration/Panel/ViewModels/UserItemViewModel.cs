/*
 * A read-only wrapper that exposes an IDSUser's name, email and id to bindings, plus a combined
 * display string. UserImage is always null.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.DataSources;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;
using System.Windows.Media;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class UserItemViewModel : BaseViewModel
    {
        #region Fields
        private readonly IDSUser userModel;
        /// <summary>
        /// The name parts are joined with a dot. "First", "Last" and email E give "First.Last (E)".
        /// An empty email gives just "First.Last".
        /// </summary>
        public string FullNameAndEmail => userModel.FirstName + "." + userModel.LastName + (string.IsNullOrEmpty(Email) ? "" : " (" + Email + ")");
        public string FirstName => userModel.FirstName;
        public string LastName => userModel.LastName;
        public string Email => userModel.Email;
        public string UserId => userModel.UserId;

        #endregion

        #region Ctors
        public UserItemViewModel(IDSUser user)
        {
            userModel = user;
        }

        #endregion

        public ImageSource UserImage => null;
    }
}
