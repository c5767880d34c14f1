/*
 * COM-visible entry point that hands out each project dialog of the plugin. Every Create method
 * returns a new instance, so no dialog state carries over between calls, and each dialog builds
 * its own container when it runs.
 */
using System.Runtime.InteropServices;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
	/// this class only through the interfaces it implements, such as IProjectDialogsFactory.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class Factory : IProjectDialogsFactory
	{
		public IMakeAvailableOnServerProjectDialog CreateMakeAvailableOnServerProjectDialog()
		{
			return new MakeAvailableOnServerProjectDialog();
		}

		public IVcsMigrationConfirmDialog CreateVcsMigrationConfirmDialog()
		{
			return new VcsMigrationConfirmDialog();
		}

		public ICreateProjectDialog CreateCreateProjectDialog()
		{
			return new CreateProjectDialog();
		}

		public IOpenProjectDialog CreateOpenProjectDialog()
		{
			return new OpenProjectDialog();
		}

		public IChooseProjectDialog CreateChooseProjectDialog()
		{
			return new ChooseProjectDialog();
		}

		public ICloneProjectDialog CreateCloneProjectDialog()
		{
			return new CloneProjectDialog();
		}

		public IShareProjectDialog CreateShareProjectDialog()
		{
			return new ShareProjectDialog();
		}

		public IServerConnectionDialog CreateServerConnectionDialog()
		{
			return new ServerConnectionDialog();
		}

		public IConfirmSaveDocumentsDialog CreateConfirmSaveDocumentsDialog()
		{
			return new ConfirmSaveDocumentsDialog();
		}

		public IProjectExternalFilesDialog CreateProjectExternalFilesDialog()
		{
			return new ProjectExternalFilesDialog();
		}

		public IOperationResultDialog CreateOperationResultDialog()
		{
			return new OperationResultDialog();

		}

		public IDuplicatedProjectFilesDialog CreateDuplicatedProjectFilesDialog()
		{
			return new DuplicatedProjectFilesDialog();
		}

		public IOpenSolutionDialog CreateOpenSolutionDialog()
		{
			return new OpenSolutionDialog();
		}
	}
}
