/*
 * Shows the host's dialogs for the constraint manager working on one PCB board: the expression
 * builder and helper, task dialogs for query conflicts, data sync and rule migration, the class
 * explorer, object class creation and editing, and plain message boxes. Initialize must run first,
 * because it stores the board taken from the data provider, and the expression, class explorer and
 * class methods all work through that board. Each task dialog answer becomes one of the module's
 * enums or a boolean by matching the returned button, with Cancel or null as the fallback. Class
 * creation and editing reach the PCB UI manager through the server document whose path matches the
 * board's file name.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.Controls.Wpf.Dialogs;
using PCBInterfaces;
using System.Windows;
using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;
using RT_PCB;
using RT_Kernel;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbDialogsProvider : IDialogsProvider
    {
        /// <summary>
        /// Board taken from the data provider in Initialize. It stays null when the data source is
        /// not an IPCB_BoardEx, and the expression methods then return false.
        /// </summary>
        private IPCB_BoardEx board;
        /// <summary>
        /// The same board seen as IPCB_Board4, or null when it doesn't support that interface. It
        /// is used for the file name lookup, warehouse registration and view refreshes.
        /// </summary>
        protected IPCB_Board4 Board4
        {
            get { return board as IPCB_Board4; }
        }

        public void Initialize(Abstractions.DataProviders.IDataProvider dataProvider)
        {
            // A null provider, or a data source of another type, leaves board null instead of
            // throwing.
            this.board = dataProvider?.DataSource as IPCB_BoardEx;
        }

        public bool OpenExpressionBuilder(out string result)
        {
            // With no board the caller gets an empty string and false.
            result = string.Empty;
            if (board == null)
            {
                return false;
            }

            var expManager = board.GetExpressionManager();
            return expManager.ShowExpressionBuilder(board as IPCB_Board, out result);
        }

        public bool OpenExpressionHelper(string initialExpression, out string result)
        {
            // When no board is set, result keeps the initial expression and false is returned.
            result = initialExpression;

            if (board == null)
            {
                return false;
            }

            var expManager = board.GetExpressionManager();

            // The host helper gets the starting expression and writes the edited one into result.
            return expManager.ShowExpressionHelper(initialExpression, board as IPCB_Board, out result);
        }

        public Abstractions.DataModel.ModifiedQueryActions OpenQueryExistDialog(bool allowReplace)
        {
            // Cancel stays as the answer for any button the switch below doesn't match.
            Abstractions.DataModel.ModifiedQueryActions result = Abstractions.DataModel.ModifiedQueryActions.Cancel;
            var items = new List<string>
            {
                "Create New Custom Scope\n<Description>",
                "Replace Existing Query\n<Description>",
                "Discard Changes\n<Description>"
            };

            if (!allowReplace)
            {
                // With Replace removed only two items remain, and the switch below then maps
                // Button3 to Cancel instead of Replace.
                items.RemoveAt(1);
            }

            var selectedIndex = DXP.Utils.RunTaskDialog("Query",
                string.Empty,
                "The query for this scope already exists. What do you want to do?",
                items,
                DXP.TaskDialogIcon.Question);

            // Button2 gives CreateNewCustomGroup and Button3 gives Replace only when allowReplace
            // is true. Every other result keeps Cancel.
            switch (selectedIndex)
            {
                case DXP.TaskDialogResult.Button2:
                    result = Abstractions.DataModel.ModifiedQueryActions.CreateNewCustomGroup;
                    break;
                case DXP.TaskDialogResult.Button3:
                    result = allowReplace ? Abstractions.DataModel.ModifiedQueryActions.Replace : Abstractions.DataModel.ModifiedQueryActions.Cancel;
                    break;
            }

            return result;
        }

        public Abstractions.DataModel.SyncDataAction OpenSyncDataDialog()
        {
            // Cancel is kept for any button other than Button2 and Button3.
            var action = Abstractions.DataModel.SyncDataAction.Cancel;

            const string subtitle = "Data between PCB and Constraint manager are not synchronized yet. What do you want to do?";
            var items = new List<string>
            {
                "Sync all data\n<Description>",
                "Keep rules as is\n<Description>"
            };
            DXP.TaskDialogResult selectedIndex = DXP.Utils.RunTaskDialog("Data Synchronization",
                string.Empty,
                subtitle,
                items,
                DXP.TaskDialogIcon.Question);

            // Button2 asks for a full sync and Button3 gives SkipAction.
            switch (selectedIndex)
            {
                case DXP.TaskDialogResult.Button2:
                    action = Abstractions.DataModel.SyncDataAction.SyncData;
                    break;
                case DXP.TaskDialogResult.Button3:
                    action = Abstractions.DataModel.SyncDataAction.SkipAction;
                    break;
            }

            return action;
        }

        public void OpenClassExplorerDialog()
        {
            var parameters = "";
            // The document is found by the board's file name. If no server document has that path,
            // nothing happens.
            var serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(Board4.GetState_FileName());

            if (serverDocument != null)
            {
                // Sends the PCB:EditClasses command to the document's first view, with an empty
                // parameter string passed by ref.
                DXP.Utils.MessageRouterSendCommandToModule("PCB:EditClasses", ref parameters, serverDocument.GetView(0));
            }
        }

        /// <summary>
        /// Builds a new object class of the PCB kind that matches classType, names it className or
        /// NewClass, fills it with the names of objects, and opens the host's single-class editor
        /// on it. The class is registered with the board and the views refreshed only when the
        /// editor returns true; newClassName then holds the name as the editor left it. A missing
        /// UI manager, an unmapped type, a failed factory or a cancelled editor each return false
        /// with newClassName null.
        /// </summary>
        public bool CreateObjectClassDialog(ScopeGroupType classType, out string newClassName, string className = null, IScopeGroupData[] objects = null)
        {
            newClassName = null;

            var uiManager = GetUIManager(out var serverModule);
            if (uiManager == null)
            {
                return false;
            }

            var memberType = GetClassMemberByScopeGroupType(classType);

            if (!memberType.HasValue)
            {
                return false;
            }

            var pcbClass = (serverModule as IPCB_ServerInterface)?.PCBClassFactoryByClassMember(memberType.Value);

            if (pcbClass != null)
            {
                pcbClass.SetState_Name(className ?? "NewClass");

                // A null objects array is treated as empty, so the class starts with no members.
                foreach (var item in objects ?? new IScopeGroupData[0])
                {
                    pcbClass.AddMemberByName(item.Name);
                }

                if (uiManager.EditSingleClass(IntPtr.Zero, (IPCB_ObjectClass)pcbClass, (IPCB_Board2)Board4))
                {
                    // Registration happens only inside this branch, so a class whose editor
                    // returned false is never added to the board.
                    Board4.RegisterWithPrimaryWarehouse((IPCB_Primitive)pcbClass);
                    Board4.ViewManager_UpdateViews();
                    Board4.ViewManager_FullUpdate();
                    // Read back after editing, so a rename made in the editor is what gets
                    // returned.
                    newClassName = (pcbClass as IPCB_ObjectClass)?.GetState_Name();
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Opens the single-class editor on the existing class named className of classType and
        /// returns its name afterwards, which differs from className if it was renamed in the
        /// editor. If the UI manager is unavailable, or the class is not found (an error box is
        /// shown first), the original className comes back unchanged.
        /// </summary>
        public string EditObjectClassDialog(string className, ScopeGroupType classType)
        {
            var uiManager = GetUIManager(out var serverModule);
            if (uiManager == null)
            {
                return className;
            }

            var pcbClass = GetClassByNameAndType(className, classType);

            if (pcbClass == null)
            {
                Melnotro.Controls.Wpf.MessageBox.ShowError("\"" + className + "\" not found and cannot be edited.", "Error");
                return className;
            }

            // BeginModify here and EndModify in finally bracket the edit, so the modification is
            // closed even if the editor throws. Views are refreshed only when the editor returns
            // true.
            pcbClass.BeginModify();
            try
            {
                if (uiManager.EditSingleClass(IntPtr.Zero, pcbClass, (IPCB_Board2)Board4))
                {
                    Board4.ViewManager_UpdateViews();
                    Board4.ViewManager_FullUpdate();
                }
            }
            finally
            {
                pcbClass.EndModify();
            }

            return pcbClass.GetState_Name();
        }

        /// <summary>
        /// Resolves the UI manager through the server document whose path equals the board file
        /// name. serverModule and the result are both null when there is no such document or its
        /// module is not an IPCBServerModule.
        /// </summary>
        private IUIManager GetUIManager(out IPCBServerModule serverModule)
        {
            var serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(Board4.GetState_FileName());
            serverModule = (serverDocument?.GetServerModule() as IPCBServerModule);
            return serverModule?.GetState_UIManager();
        }

        /// <summary>
        /// Maps the five supported scope group types to PCB class member kinds. Any other type
        /// gives null, which makes CreateObjectClassDialog return false.
        /// </summary>
        private TClassMemberKind? GetClassMemberByScopeGroupType(ScopeGroupType classType)
        {
            switch (classType)
            {
                case ScopeGroupType.NetClass:
                    return TClassMemberKind.eClassMemberKind_Net;
                case ScopeGroupType.PinPairsClass:
                    return TClassMemberKind.eClassMemberKind_DifferentialPair;
                case ScopeGroupType.ComponentClass:
                    return TClassMemberKind.eClassMemberKind_Component;
                case ScopeGroupType.FromToClass:
                    return TClassMemberKind.eClassMemberKind_FromTo;
                case ScopeGroupType.LayerClass:
                    return TClassMemberKind.eClassMemberKind_Layer;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tri-state answer: null for Button1, true for Button3 and false for any other button, so
        /// callers must tell null apart from false.
        /// </summary>
        public bool? OpenMigrationDialog()
        {
            var items =  new List<string>
            {
                "Add to Basic Constraints\nBasic constraints use a tabular display and automatic priority            \n settings to simplify rule creation and revision. Rules outside of the\n limitations for this section with be included in the Advanced rules.\n",
                "All Rules to Advanced Section\nThe Advanced section is similar in complexity to the Rules and            \n Constraint Editor in prior versions of Melnotro Designer.\n"
            };
            var selectedAction = DXP.Utils.RunTaskDialog("Constraint Manager",
                string.Empty,
                "Some design rules have been created or modified outside of the Constraint Manager. Choose one of these options for how these rules will be processed:",
                items,
                DXP.TaskDialogIcon.Question);

            if (selectedAction == DXP.TaskDialogResult.Button1)
            {
                return null;
            }

            return selectedAction == DXP.TaskDialogResult.Button3;
        }

        public void ShowInfoDialog(string message, string title = "Information")
        {
            Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(
                    title,
                    message,
                    DialogButtons.OK,
                    MessageBoxImage.Information,
                    DialogButtons.OK);
        }

        /// <summary>
        /// Yes is the default and one of two buttons. Only a Yes result returns true; any other
        /// result, however the box was closed, returns false.
        /// </summary>
        public bool ShowConfirmDialog(string message, string title = "Confirm")
        {
            var result =
                Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(
                    title,
                    message,
                    DialogButtons.Yes,
                    MessageBoxImage.Question,
                    DialogButtons.Yes,
                    DialogButtons.No);

            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Same Yes/No pair as ShowConfirmDialog but with the warning icon, and again true only for
        /// Yes.
        /// </summary>
        public bool ShowWarningDialog(string message, string title = "Warning")
        {
            var result =
                Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(
                    title,
                    message,
                    DialogButtons.Yes,
                    MessageBoxImage.Warning,
                    DialogButtons.Yes,
                    DialogButtons.No);

            return result == DialogResult.Yes;
        }

        public void ShowErrorDialog(string message, string title = "Error")
        {
            Melnotro.Controls.Wpf.Dialogs.MessageBox.Show(
                    title,
                    message,
                    DialogButtons.OK,
                    MessageBoxImage.Error,
                    DialogButtons.OK);
        }
    }
}
