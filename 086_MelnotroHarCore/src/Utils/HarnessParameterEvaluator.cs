/*
 * Evaluates a formula for a schematic object against the parameters of the harness document that
 * owns its sheet. It resolves the sheet, then the owning project container through IoC. It returns
 * the formula text unchanged whenever a step yields nothing or a type other than the expected
 * harness project, options and document types.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Utils;


namespace Melnotro.Har.Core.Utils;

internal class HarnessParameterEvaluator : ParameterEvaluator, IHarnessParameterEvaluator
{
  protected override string Evaluate(SchGraphicalObject graphicalObject, string formula)
  {
    var sheet = graphicalObject.GetState_OwnerSchDocument();

    if (sheet == null)
    {
      return formula;
    }

    var harnessProjectsProvider = IoCProvider.Resolve<IHarnessProjectsProvider>();
    var sheetPath = sheet.GetState_DocumentName();
    var harnessProjectContainer = harnessProjectsProvider.GetOwnerProjectContainer(sheetPath);

    if (harnessProjectContainer == null)
    {
      return formula;
    }

    if (harnessProjectContainer.Project is not HarnessProject harnessProject
        || harnessProjectContainer.ProjectOptions is not HarnessProjectOptions harnessProjectOptions
        || harnessProject.GetDocumentByPath(sheetPath) is not HarnessDocument harnessDocument)
    {
      return formula;
    }

    // The object is passed so parameters from its owner containers join the project and document
    // ones.
    var parameterProvider = new HarnessParametersProvider(graphicalObject, harnessDocument, harnessProject, harnessProjectOptions);

    return FormulaEvaluatorUtils.Evaluate(formula, parameterProvider);
  }
}
