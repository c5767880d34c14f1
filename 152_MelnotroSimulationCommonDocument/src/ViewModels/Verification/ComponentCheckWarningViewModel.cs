/*
 * Presents one component-check warning from the model and offers two commands that act on it. Both
 * commands go through ProcessCommand, which first shows the warning's messages under the
 * simulation-models section, using the command string as the callback. It then finds the
 * component's document path from the designator and library reference name. Finally it sends that
 * same command string, with those parameters, through the message router to the client's current
 * view. AutoAssignState notifies on change, so whoever runs auto-assignment can show progress row
 * by row.
 */
using System.Windows.Input;
using RT_Workspace;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification
{
    public class ComponentCheckWarningViewModel : NotifyPropertyChangedBase
    {
        private readonly ComponentCheckWarning model;

        private string warningGroup;

        private ICommand addModelCommand;
        private ICommand navigateToComponentCommand;
        
        private AutoAssignState autoAssignState;

        public ComponentCheckWarningViewModel(ComponentCheckWarning model)
        {
            this.model = model;
            AutoAssignState = AutoAssignState.None;
        }

        public string Designator => model.Designator;

        public string Comment => model.Comment;

        /// <summary>
        /// Computed on first read and cached, so a later change of the model's check type does not
        /// show here.
        /// </summary>
        public string WarningGroup => warningGroup ??= EnumHelper.GetDisplayValue(model.CheckType);

        public ComponentCheckType CheckType => model.CheckType;
        
        public int WarningCount => model.Count;
        
        public IComponent Component => model.Component;

        public ICommand AddModelCommand
        {
            get
            {
                return addModelCommand ??= new SimpleCommand(AddModel);
            }
        }

        public ICommand NavigateToComponentCommand
        {
            get
            {
                return navigateToComponentCommand ??= new SimpleCommand(NavigateToComponent);
            }
        }

        private void NavigateToComponent()
        {
            ProcessCommand("SIM:EditModel");
        }

        private void AddModel()
        {
            ProcessCommand("SIM:AddModel");
        }

        private void ProcessCommand(string messageCallbackProcess)
        {
            string section = Resources.VerificationStep_Section_SimulationModels;

            Messenger.ShowMessages(model.SchDocument, section, messageCallbackProcess, model.Messages, false);

            // This is null when the warning has no component, and the null name is still passed on
            // to the path lookup and the callback parameters.
            string libRefName = model.Component?.DM_UniqueIdName();

            var messageCallbackParameters = Messenger.GetMessageCallbackParameters(
                Messenger.GetDocumentPathByComponent(model.SchDocument, model.Designator, libRefName), model.Designator, libRefName);
            DXP.Utils.MessageRouterSendCommandToModule(messageCallbackProcess, messageCallbackParameters, DXP.GlobalVars.Client?.GetCurrentView());
        }

        public AutoAssignState AutoAssignState
        {
            get => autoAssignState;
            set => Set(ref autoAssignState, value);
        }
    }
}
