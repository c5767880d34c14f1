using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI
{
    public partial class CreateProjectDialog : ExternallyOwnedWindow
    {
        /// <summary>
        /// Loads the markup from CreateProjectDialog.xaml, which defines ButtonCreateProject.
        /// </summary>
        public CreateProjectDialog()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    ///   Interaction logic for MakeProjectAvailableOnServerDialog.xaml
    /// </summary>
    public partial class MakeProjectAvailableOnServerDialog : ExternallyOwnedWindow
    {
        /// <summary>
        /// InitializeComponent must run before ButtonOk from the markup is used.
        /// </summary>
        public MakeProjectAvailableOnServerDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        ///   Gets or sets the help ID of the window.
        ///   The help id of this window.
        /// </summary>
        /// <value>
        ///   The window's help name ID.
        /// </value>
        public string HelpName
        {
            get
            {
                // Reads the help topic id stored on this window through Help, so context help can
                // open the page for this dialog; it stays whatever Help returns until a value is
                // set.
                return Help.GetName(this);
            }

            set
            {
                Help.SetName(this, value);
            }
        }
    }

    public partial class OpenProjectDialog : ExternallyOwnedWindow
    {
        public OpenProjectDialog()
        {
            InitializeComponent();
        }
    }
}
