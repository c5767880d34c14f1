using System;
using System.Windows.Forms;
using System.IO;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Dxp.Interfaces;

namespace DXP
{
    /// <summary>
    /// This class adds the Melnotro help behaviour to a WindowsForm
    /// </summary>
    public class WindowWithHelpBehaviour
    {
        private String defaultServerName;

        // ************************************  Public functions ************************************************
        #region Public functions

        /// <summary>
        /// Create a WindowWithHelpBehaviour and attach it to a Form
        /// </summary>
        /// <param name="control">the Form which will display the help dialog</param>
        /// <returns>An instance of WindowWithHelpBehaviour</returns>
        public static WindowWithHelpBehaviour Apply(Form control, String defaultServerName = "")
        {
            var result = new WindowWithHelpBehaviour(control, defaultServerName);
            result.Apply();
            return result;
        }

        /// <summary>
        /// Attach the help behaviour to a Form
        /// </summary>
        public void Apply()
        {
            // KeyPreview lets the form see F1 before the focused child control does.
            container.KeyPreview = true;
            container.KeyDown += new KeyEventHandler(FormWithHelp_KeyDown);
        }
        #endregion

        // ************************************* Properties ********************************************

        /// <summary>
        /// The container Form for which help behaviour will be added
        /// </summary>
        protected Form container { get; }

        //  ************************************* Constructors ********************************************

        protected WindowWithHelpBehaviour(Form control, String defaultServerName)
        {
            this.container = control;
            this.defaultServerName = defaultServerName;
        }
        
        // ************************************ Private methods *********************************************
        #region Private methods

        /// <summary>
        /// Handle key down event; we are interested here by the keypress of 'F1'
        /// </summary>
        /// <param name="sender">the control that was key-down </param>
        /// <param name="e">the event arguments</param>
        public void FormWithHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // Subscribed on the form's KeyDown, so sender is the form itself.
            if ((e.KeyCode.ToString() == "F1") && (sender is Control))
                DisplayDialogHelp(sender as Control);
        }

        /// <summary>
        /// Displays the help window at the corresponding topic
        /// </summary>
        /// <param name="control">The control that was key-down</param>
        private void DisplayDialogHelp(Control control)
        {
            if (control == null)
                return;

            String helpTopic = String.Empty;
            if (GetControlHelpTopic(control, ref helpTopic))
                ShowHelpTopic(helpTopic);
        }

        /// <summary>
        /// Returns the help topic that would display for a control
        /// </summary>
        /// <param name="control">the Control</param>
        /// <param name="topicName">the Help topic for the Control</param>
        /// <returns>true if the topic was found</returns>
        private bool GetControlHelpTopic(Control control, ref String topicName)
        {
            if (control == null)
                return false;

            // Returns false when the client finds no topic for the alias. In that case nothing is
            // shown.
            return DxpImports.ClientApiGetHelpTopic(GetControlHelpAliasName(control), out topicName);
        }

        /// <summary>
        /// Make the alias name for a control which will identify it in a .ini help file
        /// </summary>
        /// <param name="control">the Control</param>
        /// <returns>the AliasName for the Control</returns>
        protected virtual String GetControlHelpAliasName(Control control)
        {            
            if (control == null)
                control = container;

            //  get module name, hence it is useful to identify the Assembly where this function is called.
            //  registered binary / server within the .registry
            DxpImports.ClientApiGetServerName(Path.GetFileNameWithoutExtension(container.GetType().Assembly.GetModules()[0].Name), out String serverName);
            // A null server name falls back to defaultServerName, which is empty by default.
            if (serverName == null)
                serverName = defaultServerName;

            if (control == container)
            {
                return serverName + ".Dlg." + GetControlHelpName(container);
            }
            else
            {
                String name = GetControlHelpName(control);

                Control parent;
                for (parent = control.Parent; (parent != null) && !(parent is Form) && (parent != container); parent = parent.Parent)
                {
                    name = GetControlHelpName(parent) + "." + name;
                }

                return serverName + ".Dlg." + GetControlHelpName(container) + "." + name;
            }
        }

        /// <summary>
        /// Returns the control name for a control used in the help file
        /// </summary>
        /// <param name="control">a Control</param>
        /// <returns>the name for the control in the help file</returns>
        private string GetControlHelpName(Control control)
        {
            // An empty control Name falls back to the type name.
            String name = control.Name;
            if (name == String.Empty)
                name = GetControlName(control);

            return name;
        }

        private string GetControlName(Control control)
        {
            String result = control.GetType().Name;

            // Removing initial ?T... not very robust!
            if (result[1] == 'T')
                result = result.Substring(2);

            return result;
        }

        /// <summary>
        /// Display the help file
        /// </summary>
        /// <param name="topicName">the topic in the help file to display</param>
        private void ShowHelpTopic(String topicName)
        {
            // The topic string is passed straight to the process starter.
            ProcessHelper.SafeStartProcess(topicName);
        }

        #endregion
    }
}
