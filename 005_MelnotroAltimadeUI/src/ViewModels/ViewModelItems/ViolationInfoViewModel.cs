/*
 * Wraps one validation violation for display, gives defaults when it is null, and turns its
 * optional action into a command.
 */
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model.Validations;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Altimade.UI.Properties;
using Melnotro.Controls.Wpf;
using System;
using System.Windows.Input;
using ViewModelBase = Melnotro.Altimade.UI.Infrastructure.ViewModels.ViewModelBase;

namespace Melnotro.Altimade.UI.ViewModels.ViewModelItems
{
    public class ViolationInfoViewModel : ViewModelBase
    {
        private readonly IRepository repository;
        private readonly IViolationInfo violationInfo;
        private string value;
        private string actionName;

        public ViolationInfoViewModel(IRepository repository, IViolationInfo violationInfo)
        {
            this.violationInfo = violationInfo;
            this.repository = repository;

            // A non-empty value is shown in parentheses, so 0.2 becomes (0.2); otherwise Value is
            // an empty string, never null.
            if (!string.IsNullOrEmpty(this.violationInfo?.Value))
            {
                Value = $"({violationInfo.Value})";
            }
            else
            {
                Value = string.Empty;
            }

            // Without an action, ActionName and CommandAction both stay null; with one, a missing
            // ActionName falls back to Resources.CheckAndFixAction.
            if (this.violationInfo?.Action != null)
            {
                ActionName = this.violationInfo?.ActionName ?? Resources.CheckAndFixAction;
                CommandAction = new SimpleCommand(this.violationInfo.Action);
            }
        }

        /// <summary>
        /// A null violation reports Info severity, and Description and Group return null.
        /// </summary>
        public ViolationSeverity Severity => violationInfo?.Severity ?? ViolationSeverity.Info;

        public string Description => violationInfo?.Description;

        public string Group => violationInfo?.Group;

        public string Value
        {
            get => value;
            set => Set(ref this.value, value);
        }

        public string ActionName
        {
            get => actionName;
            set => Set(ref actionName, value);
        }

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor.
        /// </summary>
        public ICommand CommandAction { get;  }
    }
}
