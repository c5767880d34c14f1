/*
 * Hosts a scene page in an HTML view. It turns navigation destinations into full URLs and reports
 * addresses back relative to the scene. NavigateToImpl has the client navigation system split the
 * destination, then resolves the address part against baseAddress and hands the result to the base
 * form. GetAddress and GetCaption both start from the base form's current address and convert it
 * with UriHelper.
 */
using System;
using System.Runtime.InteropServices;

using RT_ClientServerInterface;

using Melnotro.WebAppIWebBrowser;
using Melnotro.WebAppIWebBrowser.Helpers;
using Melnotro.WebAppHost.WinFormsHosting;

namespace Melnotro.WebAppIWebBrowser.Forms
{
    public class BrowserSceneExternalForm : HTMLViewExternalForm, INotificationHandler
    {
        private string sceneAddress;
        private string baseAddress;

        public BrowserSceneExternalForm(string sceneAddress, string baseAddress, bool useThemedBackground) : base(useThemedBackground)
        {
            this.sceneAddress = sceneAddress;
            this.baseAddress = baseAddress;
        }

        protected override void NavigateToImpl(string url)
        {
            string sceneName = null;
            string command = null;
            string address = null;
            // The navigation system fills sceneName, command and address from url through the ref
            // parameters.
            DXP.GlobalVars.Client.GetNavigationSystem().ParseDestinationString(url, ref sceneName, ref command, ref address);
            string fullAddress;

            Uri checkUri = null;
            if(Uri.TryCreate(address, UriKind.RelativeOrAbsolute, out checkUri))
            {
                if( checkUri.IsAbsoluteUri && (checkUri.Scheme == Uri.UriSchemeHttp || checkUri.Scheme == Uri.UriSchemeHttps))
                {
                    fullAddress = address;
                }
                else
                {
                    fullAddress = baseAddress + address;
                }
            }
            else
            {
                fullAddress = baseAddress + address;
            }

            base.NavigateToImpl(fullAddress);
        }

        /// <summary>
        /// Marshalled as a BSTR so COM callers receive a native string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public override string GetAddress()
        {
            return UriHelper.GetSceneBasedAddress(sceneAddress, baseAddress, base.GetAddress());
        }

        public override string GetCaption()
        {
            var retval = base.GetAddress();

            // A blank page is treated as having no address, so an empty string is made relative
            // instead.
            if (String.Equals(retval, "about:blank",StringComparison.OrdinalIgnoreCase))
                retval = string.Empty;

            retval = UriHelper.GetRelativeAddress(baseAddress, retval);

            return retval;
        }

        public void HandleNotification([In][MarshalAs(UnmanagedType.Interface)] INotification argNotification)
        {
            var documentNotification = argNotification as IDocumentFormNotification;
            // Notifications that are not IDocumentFormNotification are ignored.
            if(documentNotification != null)
            {
                int code = documentNotification.GetCode();
            }
        }
    }
}
