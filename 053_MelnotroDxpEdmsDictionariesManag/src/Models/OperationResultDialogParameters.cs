/*
 * Holds the settings of an operation-result dialog as a plain property bag: callers store values
 * through the Set methods, and the dialog reads them back through the Get methods. Strings cross
 * the COM boundary as BSTRs and the success flag as a one-byte value. Every field starts as an
 * empty string or false, so an unset value reads back as empty rather than null.
 * DictionariesManager fills only the title, info text, link caption, link URL and analytics scope;
 * the rest keep their defaults.
 */
using System.Runtime.InteropServices;
using RT_ProjectDialogs;

namespace Melnotro.Dxp.Edms.DictionariesManager.Models
{
    public class OperationResultDialogParameters : IOperationResultDialogParameters
    {
        private string analyticsFeatureScope;
        private string helpCaption;
        private string helpName;
        private string helpServerName;
        private string helpSubName;
        private string infoText;
        /// <summary>
        /// Stays false for DictionariesManager, which never calls SetIsSuccess.
        /// </summary>
        private bool isSuccess;
        private string openLinkCaption;
        private string openLinkDescription;
        private string openLinkUrl;
        private string title;
        
        /// <summary>
        /// Without these defaults, every string getter would return null until its setter is
        /// called.
        /// </summary>
        public OperationResultDialogParameters()
        {
            analyticsFeatureScope = string.Empty;
            helpCaption = string.Empty;
            helpName = string.Empty;
            helpServerName = string.Empty;
            helpSubName = string.Empty;
            infoText = string.Empty;
            isSuccess = false;
            openLinkCaption = string.Empty;
            openLinkDescription = string.Empty;
            openLinkUrl = string.Empty;
            title = string.Empty;
        }

        /// <summary>
        /// BStr makes the runtime pass the returned string across the COM boundary as a BSTR; each
        /// string getter below does the same.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetAnalyticsFeatureScope()
        {
            return analyticsFeatureScope;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetHelpCaption()
        {
            return helpCaption;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetHelpName()
        {
            return helpName;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetHelpServerName()
        {
            return helpServerName;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetHelpSubName()
        {
            return helpSubName;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetInfoText()
        {
            return infoText;
        }

        /// <summary>
        /// I1 marshals the flag as a single byte rather than the default wider boolean form,
        /// matching how SetIsSuccess receives it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsSuccess()
        {
            return isSuccess;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOpenLinkCaption()
        {
            return openLinkCaption;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOpenLinkDescription()
        {
            return openLinkDescription;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetOpenLinkUrl()
        {
            return openLinkUrl;
        }

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetTitle()
        {
            return title;
        }

        /// <summary>
        /// [In] marks the argument as input only. Setters store the value as given, so passing null
        /// replaces the empty default with null.
        /// </summary>
        public void SetAnalyticsFeatureScope(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            analyticsFeatureScope = argValue;
        }

        public void SetHelpCaption(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            helpCaption = argValue;
        }

        public void SetHelpName(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            helpName = argValue;
        }

        public void SetHelpServerName(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            helpServerName = argValue;
        }

        public void SetHelpSubName(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            helpSubName = argValue;
        }

        public void SetInfoText(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            infoText = argValue;
        }

        public void SetIsSuccess(
            [In]
            [MarshalAs(UnmanagedType.I1)]
            bool argValue)
        {
            isSuccess = argValue;
        }

        public void SetOpenLinkCaption(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            openLinkCaption = argValue;
        }

        public void SetOpenLinkDescription(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            openLinkDescription = argValue;
        }

        public void SetOpenLinkUrl(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            // Stored without any check; DictionariesManager passes the documentation base URL
            // joined with a path part.
            openLinkUrl = argValue;
        }

        public void SetTitle(
            [In]
            [MarshalAs(UnmanagedType.BStr)]
            string argValue)
        {
            title = argValue;
        }
    }
}
