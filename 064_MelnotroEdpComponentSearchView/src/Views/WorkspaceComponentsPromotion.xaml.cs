/*
 * A reusable control whose texts, flags and actions are all supplied by its host through
 * dependency properties. The four bool properties default to false, while the string and command
 * properties have no metadata and stay null until set or bound. Apart from loading its XAML, its
 * only code-behind behaviour is a click handler that opens a documentation page through
 * ProcessHelper.SafeStartProcess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Utils;

namespace Melnotro.Edp.ComponentSearch.View.Views
{
    /// <summary>
    /// Interaction logic for WorkspaceComponentsPromotion.xaml
    /// </summary>
    public partial class WorkspaceComponentsPromotion : UserControl
    {
        #region DP

        /// <summary>
        /// False by default until a host sets or binds it.
        /// </summary>
        public static readonly DependencyProperty ShowExistingComponentsOptionsProperty =
            DependencyProperty.Register(nameof(ShowExistingComponentsOptions), typeof(bool), typeof(WorkspaceComponentsPromotion),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Also false by default.
        /// </summary>
        public static readonly DependencyProperty ShowComponentIconProperty =
            DependencyProperty.Register(nameof(ShowComponentIcon), typeof(bool), typeof(WorkspaceComponentsPromotion),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Registered without metadata, so the value is null until a host supplies one.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register(nameof(HeaderText), typeof(string), typeof(WorkspaceComponentsPromotion));

        /// <summary>
        /// Null until set, like HeaderText.
        /// </summary>
        public static readonly DependencyProperty DescriptionTextProperty =
            DependencyProperty.Register(nameof(DescriptionText), typeof(string), typeof(WorkspaceComponentsPromotion));

        /// <summary>
        /// The command properties have no change callbacks; the control only exposes whatever
        /// ICommand the host supplies, and each is null when none is bound.
        /// </summary>
        public static readonly DependencyProperty UseExistingCommandProperty =
            DependencyProperty.Register(nameof(UseExistingCommand), typeof(ICommand), typeof(WorkspaceComponentsPromotion));

        public static readonly DependencyProperty ImportLibraryCommandProperty =
            DependencyProperty.Register(nameof(ImportLibraryCommand), typeof(ICommand), typeof(WorkspaceComponentsPromotion));

        public static readonly DependencyProperty CreateComponentCommandProperty =
            DependencyProperty.Register(nameof(CreateComponentCommand), typeof(ICommand), typeof(WorkspaceComponentsPromotion));

        public static readonly DependencyProperty DeleteExistingComponentCommandProperty =
            DependencyProperty.Register(nameof(DeleteExistingComponentCommand), typeof(ICommand), typeof(WorkspaceComponentsPromotion));

        /// <summary>
        /// False by default, like the other bool flags.
        /// </summary>
        public static readonly DependencyProperty DoNotShowAgainSectionVisibleProperty =
            DependencyProperty.Register(nameof(DoNotShowAgainSectionVisible), typeof(bool), typeof(WorkspaceComponentsPromotion),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The metadata does not request two-way binding by default, so a host that needs to read
        /// the user's choice back must bind with Mode=TwoWay explicitly.
        /// </summary>
        public static readonly DependencyProperty DoNotShowAgainProperty =
            DependencyProperty.Register(nameof(DoNotShowAgain), typeof(bool), typeof(WorkspaceComponentsPromotion),
                new FrameworkPropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        /// WPF bindings and styles call GetValue and SetValue directly and skip these wrappers, so
        /// logic added to a getter or setter would not run for bound updates.
        /// </summary>
        public bool ShowExistingComponentsOptions
        {
            get => (bool)GetValue(ShowExistingComponentsOptionsProperty);
            set => SetValue(ShowExistingComponentsOptionsProperty, value);
        }
        
        public bool ShowComponentIcon
        {
            get => (bool)GetValue(ShowComponentIconProperty);
            set => SetValue(ShowComponentIconProperty, value);
        }
        
        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }
        
        public string DescriptionText
        {
            get => (string)GetValue(DescriptionTextProperty);
            set => SetValue(DescriptionTextProperty, value);
        }
        
        public ICommand UseExistingCommand
        {
            get => (ICommand)GetValue(UseExistingCommandProperty);
            set => SetValue(UseExistingCommandProperty, value);
        }
        
        public ICommand ImportLibraryCommand
        {
            get => (ICommand)GetValue(ImportLibraryCommandProperty);
            set => SetValue(ImportLibraryCommandProperty, value);
        }
        
        public ICommand CreateComponentCommand
        {
            get => (ICommand)GetValue(CreateComponentCommandProperty);
            set => SetValue(CreateComponentCommandProperty, value);
        }
        
        public ICommand DeleteExistingComponentCommand
        {
            get => (ICommand)GetValue(DeleteExistingComponentCommandProperty);
            set => SetValue(DeleteExistingComponentCommandProperty, value);
        }
        
        /// <summary>
        /// Reading this after the user acts gives the current value only if the host has set or
        /// two-way bound it.
        /// </summary>
        public bool DoNotShowAgain
        {
            get => (bool)GetValue(DoNotShowAgainProperty);
            set => SetValue(DoNotShowAgainProperty, value);
        }
        
        public bool DoNotShowAgainSectionVisible
        {
            get => (bool)GetValue(DoNotShowAgainSectionVisibleProperty);
            set => SetValue(DoNotShowAgainSectionVisibleProperty, value);
        }

        #endregion

        /// <summary>
        /// The constructor only loads the XAML; every property keeps its registered default until
        /// the host changes it.
        /// </summary>
        public WorkspaceComponentsPromotion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts a fixed documentation address through ProcessHelper.SafeStartProcess; the sender
        /// and event arguments are not used, so any element wired to this handler opens the same
        /// page.
        /// </summary>
        private void LearnMoreAboutWorkspaceClick(object sender, RoutedEventArgs e)
        {
            ProcessHelper.SafeStartProcess("https://www.vendor.example/documentation/designer/workspace-component-management");
        }
    }
}
