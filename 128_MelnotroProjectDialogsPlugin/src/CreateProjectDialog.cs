/*
 * Runs the create-project dialog. On success it copies the project parameters and default ACLs
 * into new ADInterfaces lists, updates the ref parameter string, and reports the description and
 * the validation time.
 */
using System.Diagnostics;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI;
using Melnotro.Sdk.DxpAppServer.Projects;
using RT_CommonInterfaces;
using RT_ProjectDialogs;
using IInterfaces = RT_CommonInterfaces.IInterfaces;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class CreateProjectDialog : ICreateProjectDialog
	{
		public bool Run(
			ref string argParameters,
			long argOpenElapsedTime,
			out string argDescription,
			out IInterfaces argParameterList,
			out IInterfaces argProjectAclList,
			out long argValidateDuration)
		{
			var stopWatch = Stopwatch.StartNew();
			using var container = ContainerHelper.Build();
			// Outs get defaults up front, so a cancelled dialog returns an empty description, null
			// lists and zero duration, and argParameters stays as it was passed in.
			argDescription = string.Empty;
			argParameterList = null;
			argProjectAclList = null;
			argValidateDuration = 0;

			var focusedCategory = string.Empty;
			// The focused category is read from the FocusedCategory entry of the parameter string;
			// it starts empty and is passed by reference so the call can fill it.
			DXP.Utils.GetParamterValue(argParameters, "FocusedCategory", ref focusedCategory);

			var runner = new CreateDialogRunner(container);
			var result = runner.Run(focusedCategory, stopWatch, argOpenElapsedTime);
			if (result)
			{
				argParameterList = new DXP.ADInterfaces();
				foreach (var parameter in runner.Result.ProjectParameters)
					argParameterList.Add(
						new Melnotro.Edp.Classes.Workspace.ProjectParameter(parameter.Name, parameter.Value));

				argProjectAclList = new DXP.ADInterfaces();
				foreach (var acl in runner.Result.ProjectDefaultAcls)
					argProjectAclList.Add(acl);

				argParameters = runner.Result.Parameters;
				argDescription = runner.Result.Description;
				argValidateDuration = runner.ValidateDuration;
			}

			return result;
		}
	}
}
