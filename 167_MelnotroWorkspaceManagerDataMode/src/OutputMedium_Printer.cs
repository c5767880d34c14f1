/*
 * Sends output job configurations to a printer, or to print preview, chosen by the print mode in
 * the parameters. The printer is looked up by PrinterName, with the default printer as fallback,
 * and that name also serves as the output path. Generate's local functions share the loop's
 * current configuration, source document and source kind, so they read whatever PreProcess last
 * set. No output files are predicted.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Outputs;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_Printer : OutputMedium_Printable
{
	public string PrinterName { get; set; }

	public IWSM_PrinterOptions PrinterOptions { get; private set; }

	public OutputMedium_Printer(Connective aOutputGroup)
		: base(aOutputGroup)
	{
		PrinterOptions = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreatePrinterOptions();
	}

	protected override IAdapter DoCreateAdapter()
	{
		return new OutputMedium_PrinterAdapter(this);
	}

	protected override IWSM_EnhancedPrinterInfo GetTargetPrinter()
	{
		// An unknown printer name falls back to the printer set's default printer.
		var printer = DelphiServiceConcentrator.Instance.PrinterSet().GetPrinterByName(PrinterName);
		if (printer == null)
		{
			printer = DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();
		}
		return printer;
	}

	public override OutputMedium Clone()
	{
		var clone = new OutputMedium_Printer(OutputGroup)
		{
			Name = Name,
			PrinterName = PrinterName
		};
		// Printer options are copied as a value into the clone's own options object, which its
		// constructor created.
		clone.PrinterOptions.SetOptions(PrinterOptions.GetOptions());
		return clone;
	}

	public override bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, IOutputProgressHandler onBeforeOutput, IOutputProgressHandler onAfterOutput)
	{
		OutputConfiguration outputConfiguration;
		var printerOptionSections = default(TPrinterOptionSectionSet);
		// The sections passed to the printer options dialog leave out job options.
		printerOptionSections.Unset(TPrinterOptionSection.ePrinterOption_JobOptions);
		var result = false;
		var printMode = OutputUtils.GetPrintModeFromParameters(ref parameters);
		TDataSourceKind OutSourceKind = TDataSourceKind.eDataSourceKind_Project;
		SourceDocument DocServer = null;

		bool RunPrint()
		{
			outputConfiguration.Generate_MetaPages(null, default(TOutputFlags), false);
			return outputConfiguration.SendToPrinter_MetaPages();
		}

		bool ConfirmPrint()
		{
			BasicUtils.ObjectSupports<IOutputJob>(OutputGroup, out IOutputJob aOutputJob);
			return BasicUtils.TheWorkspace.DialogManager.RunPrinterOptionsForm(aOutputJob, printerOptionSections, outputConfiguration.PageOptions, argReadOnly: false);
		}

		// A configuration may print when it has a source document, takes its source from the whole
		// project, has printer options set to print all documents, or is a batch output.
		bool CheckValidDocument()
		{
			if (DocServer != null)
			{
				return true;
			}
			if (OutSourceKind == TDataSourceKind.eDataSourceKind_Project)
			{
				return true;
			}
			if (OutputGroup.PrinterOptions.GetOptions().PrintWhat == TPrintWhat.ePrintAllDocuments)
			{
				return true;
			}
			if (outputConfiguration.IsBatchOutput())
			{
				return true;
			}
			return false;
		}

		var enumerator = configurations.GetEnumerator();
		while (enumerator.MoveNext())
		{
			outputConfiguration = (OutputConfiguration)enumerator.Current;
			if (!outputConfiguration.PreProcess(outJobFileName, ref DocServer, ref OutSourceKind, processingBatch: false, aReportStatus: false))
			{
				// A PreProcess failure ends the whole loop and returns the result so far, whereas
				// an invalid document shows an error and moves on to the next configuration.
				return result;
			}
			if (!CheckValidDocument())
			{
				Utils.ShowError("Source File " + outputConfiguration.DocumentPath + " does not exist in project!", "");
				continue;
			}
			// Compilation happens when the predefined output requires it or when a schematic print
			// uses physical documents.
			if ((outputConfiguration.PredefinedOutput != null && outputConfiguration.PredefinedOutput.RequiresCompile) || (outputConfiguration is OutputConfig_SCHPrint outputConfig_SCHPrint && outputConfig_SCHPrint.UsePhysicalDocuments))
			{
				Project().CompileIfNeeded(null);
			}
			try
			{
				// Only the dialog mode can be declined. Page setup and printer setup match no
				// case, so nothing is printed for them and result keeps its previous value.
				switch (printMode)
				{
				case TPrintMode.ePrintMode_PrintWithDialog:
					if (ConfirmPrint())
					{
						result = RunPrint();
					}
					break;
				case TPrintMode.ePrintMode_ToFile:
					result = RunPrint();
					break;
				case TPrintMode.ePrintMode_PrintDocument:
					result = RunPrint();
					break;
				case TPrintMode.ePrintMode_PrintSelection:
					result = RunPrint();
					break;
				case TPrintMode.ePrintMode_PrintPreview:
					result = outputConfiguration.Preview_MetaPages();
					break;
				}
			}
			finally
			{
				// PrintWhat is read before PostProcess and written back afterwards in page setup
				// or printer setup mode, so any change PostProcess makes to it is undone there.
				TPrintWhat printWhat = OutputGroup.PrinterOptions.GetOptions().PrintWhat;
				outputConfiguration.PostProcess(processingBatch: false, aReportStatus: false);
				if (printMode == TPrintMode.ePrintMode_PageSetup || printMode == TPrintMode.ePrintMode_PrinterSetup)
				{
					var options = OutputGroup.PrinterOptions.GetOptions();
					options.PrintWhat = printWhat;
					OutputGroup.PrinterOptions.SetOptions(options);
				}
			}
		}
		// result reflects the last configuration that reached the switch.
		return result;
	}

	/// <summary>
	/// The printer name is reported as the output path.
	/// </summary>
	public override string OutputPath(Connective aOutputConfiguration)
	{
		return PrinterName;
	}

	public override void PredictOutputFileNames(ConnectiveList configurations, string outJobFileName, TStrings files)
	{
	}

	public override bool RunSettingsForm(string outJobFileName, ref string aParams, bool aReadOnly)
	{
		// OptionsSections=AllAndRelease, matched without regard to case, widens the dialog to
		// include the release sections.
		var printerOptionSections = BasicDeclarations.AllPrinterOptionSections;
		var parameterList = new ParameterList(aParams);
		string parameterAsString = null;
		if (parameterList.GetParameterAsString("OptionsSections", ref parameterAsString) && StringUtils.SameText(parameterAsString, "AllAndRelease"))
		{
			printerOptionSections = BasicDeclarations.AllPrinterOptionSectionsAndRelease;
		}
		BasicUtils.ObjectSupports<IOutputJob>(OutputGroup, out var outputJob);
		return BasicUtils.TheWorkspace.DialogManager.RunPrinterOptionsForm(outputJob, printerOptionSections, null, aReadOnly);
	}

	public override void SetOutputPath(string aOutputPath)
	{
		PrinterName = aOutputPath;
	}

	public override string TypeString()
	{
		return "Print";
	}

	public override string MediumClassName()
	{
		return "Printer";
	}
}
