/*
 * Runs an output job through a publisher chosen by the settings' publish method: PDF, multi-PDF,
 * web, or one of three video publishers. PublishOutputJobs opens the publisher's document, then
 * for each output configuration builds a job handler and sends it to one of four page routines
 * chosen by publisher type and the output's set name. Afterwards it closes the document and
 * records the produced files on an output group. Each routine brackets its work with the handler's
 * PreProcess and PostProcess and checks polygons or health-check state before filling the
 * publisher's pages; a page counter shared across configurations feeds the per-document positions
 * stored on the publisher.
 */
using System;
using DXP;
using DelphiObjects_Interfaces;
using RT_Outputs;
using RT_Workspace;
using PCB_Interfaces;
using WS_BasicDeclarations;
using WS_Interfaces;
using static Melnotro.WorkspaceManager.DataModel.OutputTypes;

namespace Melnotro.WorkspaceManager.DataModel
{
	static class PublishManager
	{
		public static bool PublishOutputJobs(OutputMedium aOutputMedium,
			PublishSettings aPublishSettings,
			Project aProject,
			string aOutJobFilePath,
			ConnectiveList aConfigurations,
			OutputGroup aOutputGroup,
			string configurationName,
			string targetPrefix)
		{
			bool IsHarnessDocument(OutputModule aOutputModule)
			{
				return (
						aOutputModule.IsSupportedDocumentKind("HarnessWiringDiagram") ||
						aOutputModule.IsSupportedDocumentKind("HarnessLayoutDrawing")
					);
			}

			void SetPublisherInPdfExportMode(Publisher aPublisher)
			{
				if (aPublisher is PDFPublisher)
				{
					((PDFPublisher)aPublisher).SetIsExport(true);
				}
			}

			Publisher aPublisher = null;
			switch (aPublishSettings.PublishMethod)
			{
				case TPublishMethod.pmPDF:
					aPublisher = new PDFPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				case TPublishMethod.pmMultiPDF:
					aPublisher = new MultiPDFPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				case TPublishMethod.pmWeb:
					aPublisher = new WebPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				case TPublishMethod.pmFFmpeg:
					aPublisher = new FFmpegPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				case TPublishMethod.pmAVI:
					aPublisher = new AVIPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				case TPublishMethod.pmWMV:
					aPublisher = new WMVPublisher(aPublishSettings, configurationName, targetPrefix, aOutputGroup);
					break;

				default:
					aPublisher = null;
					break;
			}

			// An unknown publish method returns false before the status dialog is shown.
			if (aPublisher == null)
			{
				return false;
			}

			bool result = false;
			// The dialog is hidden in the finally below on every exit, including the early return
			// when BeginDocument fails.
			BasicUtils.TheWorkspace.DialogManager.StatusDialog().Show();
			try
			{
				if (aConfigurations.Count > 0)
				{
					// The first configuration is handed to the publisher before BeginDocument;
					// with no configurations it stays unset.
					aPublisher.FirstConfiguration = (OutputConfiguration)aConfigurations[0];
				}
				if (!aPublisher.BeginDocument())
				{
					// When BeginDocument fails, EndDocument is not called and no generated files
					// are recorded.
					return false;
				}
				// The component-parameter and bookmark options come from the output medium and
				// override the publisher's PDF settings only for a single-PDF publisher with PDF
				// medium settings.
				if (aOutputMedium != null && aOutputMedium.Settings is PublishPDFSettings && aPublisher is PDFPublisher)
				{
					var pdfPublisher = (PDFPublisher)aPublisher;
					pdfPublisher.PDFSettings.ShowComponentParameters = ((PublishPDFSettings)aOutputMedium.Settings).ShowComponentParameters;
					pdfPublisher.PDFSettings.GlobalBookmarks = ((PublishPDFSettings)aOutputMedium.Settings).GlobalBookmarks;
				}
				
				var harnessDocsIncluded = false;
				OutputConfiguration aOutputConfiguration = null;
				// Counts pages across configurations so AddDocumentDataFromGeneratedPage can place
				// each document in the combined output; it is passed by reference into the page
				// routines.
				int currentPageIndex = 0;
				int count = aConfigurations.Count;
				for (int i = 0; i < count; i++)
				{
					aOutputConfiguration = (OutputConfiguration)aConfigurations[i];
					// A multi-PDF publisher writes each configuration to a PDF of its own, whose
					// pages count from 0 again.
					if (aPublisher is MultiPDFPublisher)
					{
						currentPageIndex = 0;
					}
					bool cleanupSchDocs = true;
					JobHandler jobHandler = JobHandler.CreateHandlerForJob(aProject.ProjectAdapter(), aOutJobFilePath, aOutputConfiguration, aPublishSettings, cleanupSchDocs);
					if (jobHandler == null)
					{
						// A configuration without a handler is skipped, leaving result as it was
						// after the previous configuration.
						continue;
					}
					if (string.Equals(aOutputConfiguration.PredefinedOutput.SetName, "BOM_ReportCompare"))
					{
						GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature("Compare.BOM", "Outjob");
					}
					try
					{
						if (!harnessDocsIncluded)
						{
							harnessDocsIncluded = IsHarnessDocument(aOutputConfiguration.PredefinedOutput.OutputModule);
						}

						TConfirmedModifiedPolygons confirmedPolygons = TConfirmedModifiedPolygons.eNone;
						var aWebPublisher = aPublisher as WebPublisher;
						// The branches are tried in order: a web-capable output on a web
						// publisher, then every output on a video publisher, then the set names
						// PDF3D and PDF3D MBA (streamed without a table of contents), then
						// PcbDrawing (streamed with one only for a PDF publisher whose settings
						// ask for it).
						if (aOutputConfiguration.Supports(TOutputCapability.eCapability_GenerateWebPages) && aWebPublisher != null)
						{
							result = Generate_WebPages(jobHandler, aWebPublisher, aProject, ref confirmedPolygons);
						}
						else if (aPublisher is MultimediaPublisher)
						{
							result = Stream_MetaPages(jobHandler, aPublisher, aOutputConfiguration, ref confirmedPolygons);
						}
						else if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName, "PDF3D") ||
							StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName, "PDF3D MBA")) 
						{
							result = Stream_MetaPages(jobHandler, aPublisher, aOutputConfiguration, ref confirmedPolygons, false);
						}
						else if (StringUtils.SameText(aOutputConfiguration.PredefinedOutput.SetName, "PcbDrawing"))
						{
							// The PublishPDFSettings cast is reached only when the publisher is a
							// PDF kind, because && stops at a false left side; for those
							// publishers the settings must be PublishPDFSettings or the cast
							// throws.
							result = Stream_MetaPages(jobHandler, aPublisher, aOutputConfiguration, ref confirmedPolygons, (aPublisher is PDFPublisher || aPublisher is MultiPDFPublisher) && ((PublishPDFSettings)aPublishSettings).GenerateTOC);
						}
						else if ((aPublisher is PDFPublisher || aPublisher is MultiPDFPublisher) && !((PublishPDFSettings)aPublishSettings).GenerateTOC)
						{
							// Export mode is switched on before the routine runs, since
							// IsExportToPDF reads it to choose the argument passed to
							// ProducePages.
							SetPublisherInPdfExportMode(aPublisher);
							result = Generate_MetaPagesNoTOC(jobHandler, aPublisher, aOutputConfiguration, ref confirmedPolygons, ref currentPageIndex);
						}
						else
						{
							SetPublisherInPdfExportMode(aPublisher);
							result = Generate_MetaPages(jobHandler, aPublisher, aOutputConfiguration, ref confirmedPolygons, ref currentPageIndex);
						}
					} finally
					{
						cleanupSchDocs = !jobHandler.SchDocsHaveBeenLoaded;
						jobHandler = null;
					}

					// result holds only the latest configuration's outcome; a failure stops the
					// remaining configurations only when the current generator implements
					// IOutputGeneratorPrepare, otherwise the loop moves on and a later success
					// overwrites it.
					if (!result && aOutputConfiguration.GetCurrentOutputGenerator() is IOutputGeneratorPrepare)
					{
						break;
					}
				}

				aPublisher.EndDocument();

				switch (aPublishSettings.PublishMethod)
				{
					case TPublishMethod.pmPDF:
					case TPublishMethod.pmMultiPDF:
						if (harnessDocsIncluded)
						{
							GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature("HAR", "ExportToPDF");
						}
						break;

					default:
						break;
				}

				// aOutputConfiguration is the last configuration the loop reached, so the files
				// are recorded on its output group; the generated documents list is cleared first,
				// and FilesToPublish is filled too only when it exists.
				if (aOutputConfiguration != null)
				{
					OutputGroup workingOutputGroup = aOutputConfiguration.OutputGroup;
					workingOutputGroup.GeneratedDocuments.Clear();
					for (int i2 = 0, count2 = aPublisher.GeneratedFileCount(); i2 < count2; i2++)
					{
						workingOutputGroup.GeneratedDocuments.Add(aPublisher.GetGeneratedFile(i2));
						workingOutputGroup.FilesToPublish?.Add(aPublisher.GetGeneratedFile(i2));
					}
				}

				// Opening the output needs both a successful last configuration and the OpenOutput
				// setting.
				if (result && aPublishSettings.OpenOutput)
				{
					aPublisher.DisplayDocument();
				}
			}
			finally
			{
				BasicUtils.TheWorkspace.DialogManager.StatusDialog().Hide();
				aPublisher = null;
			}

			return result;
		}

		/// <summary>
		/// Produces the table of contents and HTML from the handler and loads both into the web
		/// publisher.
		/// </summary>
		private static bool Generate_WebPages(JobHandler aJobHandler, WebPublisher aWebPublisher, Project aProject, ref TConfirmedModifiedPolygons aConfirmedPolygons)
		{
			bool result = false;
			aJobHandler.PreProcess();
			try
			{
				BasicUtils.ObjectSupports(aJobHandler.OutputConfiguration, out IOutputer theOutputer);
				if (!PcbUtils.CheckForShelvedOrModifiedPolygons(theOutputer, aJobHandler.OutJobFilePath, ref aConfirmedPolygons))
				{
					return result;
				}

				BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(DialogManager.Interfaces.TCommonAVI.aviNone, "Publishing to " + aWebPublisher.FormatName);

				aJobHandler.ProduceTOC();
				var html = aJobHandler.ProduceHTML(aProject.ProjectAdapter(), aWebPublisher.TempFolder);

				aWebPublisher.LoadHTMLDocument(html);
				aWebPublisher.AppendTOC_HTML(aJobHandler.TOC, aJobHandler.Pages.Count);
			} finally
			{
				aJobHandler.PostProcess();
				// A return inside the try has already captured false, so this assignment only sets
				// the result on the normal path: true when at least one page was produced.
				result = aJobHandler.Pages.Count > 0;
			}
			return result;
		}

		private static bool Stream_MetaPages(JobHandler aJobHandler, Publisher aPublisher, OutputConfiguration aOutputConfiguration, ref TConfirmedModifiedPolygons aConfirmedPolygons, bool withTOC = true)
		{
			bool result = false;
			// Makes PostProcess run once after a successful PreProcess: set just after PreProcess
			// and cleared before each explicit PostProcess call, so the finally calls it only on
			// an early return or an exception.
			bool needsPostProcess = false;
			try
			{
				aJobHandler.PreProcess();
				needsPostProcess = true;
				BasicUtils.ObjectSupports(aJobHandler.OutputConfiguration, out IOutputer theOutputer);
				if (!PcbUtils.CheckForShelvedOrModifiedPolygons(theOutputer, aJobHandler.OutJobFilePath, ref aConfirmedPolygons))
				{
					return result;
				}

				aPublisher.BeginPages(aOutputConfiguration);
				// The streamed result stands unless pages exist, in which case AppendPages decides
				// it; with no pages but a producible TOC, the TOC is still produced and appended
				// at offset 0 when streaming succeeded.
				result = aJobHandler.StreamPages(aPublisher);
				if (aJobHandler.Pages.Count > 0 || aJobHandler.CanProduceTOC())
				{
					if (withTOC)
					{
						aJobHandler.ProduceTOC();
					}
					needsPostProcess = false;
					aJobHandler.PostProcess();

					if (aJobHandler.Pages.Count > 0)
					{
						BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(DialogManager.Interfaces.TCommonAVI.aviNone, "Publishing to " + aPublisher.FormatName);
						result = aPublisher.AppendPages(aJobHandler.Pages);
					}

					if (result && withTOC)
					{
						aPublisher.AppendTOC(aJobHandler.TOC, aJobHandler.Pages.Count);
					}
				} else
				{
					needsPostProcess = false;
					aJobHandler.PostProcess();
				}
			} finally
			{
				if (needsPostProcess)
				{
					aJobHandler.PostProcess();
				}
				// EndPages runs on every exit path of this routine.
				aPublisher.EndPages();
			}

			return result;
		}

		private static bool Generate_MetaPages(JobHandler aJobHandler, Publisher aPublisher, OutputConfiguration aOutputConfiguration, ref TConfirmedModifiedPolygons aConfirmedPolygons, ref int currentPageIndex)
		{
			bool result = false;
			aJobHandler.PreProcess();
			try
			{
				BasicUtils.ObjectSupports(aJobHandler.OutputConfiguration, out IOutputer theOutputer);

				// With the health-check monitor in any mode but off, its confirmation replaces the
				// shelved or modified polygon check.
				if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().HealthCheckMonitor() != RT_ProductFeatures.Types.THealthCheckMonitor_Mode.eHCM_Off)
				{
					// If HealthCheckMonitor was ON or WARN, run the Check function anyway to show a warning if needed.
					if (!PcbUtils.HealthCheckConfirmation(theOutputer))
					{
						return result;
					}
				}
				else
				{
					if (!PcbUtils.CheckForShelvedOrModifiedPolygons(theOutputer, aJobHandler.OutJobFilePath, ref aConfirmedPolygons))
					{
						return result;
					}
				}

				aOutputConfiguration.ReportStatistics();
				// A missing source document shows an error and fails this configuration after
				// statistics have been reported.
				if (!aJobHandler.HasValidFile())
				{
					Utils.ShowError("Source File " + aJobHandler.OutputConfiguration.DocumentPath + " does not exist in project!");
					return result;
				}

				aJobHandler.ProducePages(IsExportToPDF(aPublisher));

				if (aJobHandler.Pages.Count > 0)
				{
					aJobHandler.ProduceTOC();
					BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(DialogManager.Interfaces.TCommonAVI.aviNone, "Publishing to " + aPublisher.FormatName);

					aPublisher.BeginPages(aOutputConfiguration);
					try
					{
						result = aPublisher.AppendPages(aJobHandler.Pages);
						if (result)
						{
							int c = aJobHandler.Pages.Count;
							for (int i = 0; i < c; i++)
							{
								// Document positions and the TOC are added only after every page
								// was appended successfully.
								AddDocumentDataFromGeneratedPage(aPublisher, (GeneratedPage)aJobHandler.Pages[i], ref currentPageIndex);
							}

							aPublisher.AppendTOC(aJobHandler.TOC, aJobHandler.Pages.Count);
						}
					}
					finally
					{
						aPublisher.EndPages();
					}
				} else
				{
					// A configuration that yields no pages counts as success.
					result = true;
				}
			} finally
			{
				aJobHandler.PostProcess();
			}

			return result;
		}

		/// <summary>
		/// Follows Generate_MetaPages without the health-check branch, the source-file check and
		/// the TOC; document data is recorded for every page whatever AppendPages returned.
		/// </summary>
		private static bool Generate_MetaPagesNoTOC(JobHandler aJobHandler, Publisher aPublisher, OutputConfiguration aOutputConfiguration, ref TConfirmedModifiedPolygons aConfirmedPolygons, ref int currentPageIndex)
		{
			bool result = false;
			aJobHandler.PreProcess();
			try
			{
				BasicUtils.ObjectSupports(aJobHandler.OutputConfiguration, out IOutputer theOutputer);
				if (!PcbUtils.CheckForShelvedOrModifiedPolygons(theOutputer, aJobHandler.OutJobFilePath, ref aConfirmedPolygons))
				{
					return result;
				}

				aJobHandler.ProducePages(IsExportToPDF(aPublisher));

				if (aJobHandler.Pages.Count > 0)
				{
					BasicUtils.TheWorkspace.DialogManager.StatusDialog().UpdateCaption(DialogManager.Interfaces.TCommonAVI.aviNone, "Publishing to " + aPublisher.FormatName);

					aPublisher.BeginPages(aOutputConfiguration);
					result = aPublisher.AppendPages(aJobHandler.Pages);

					int c = aJobHandler.Pages.Count;
					for (int i = 0; i < c; i++)
					{
						AddDocumentDataFromGeneratedPage(aPublisher, (GeneratedPage)aJobHandler.Pages[i], ref currentPageIndex);
					}

					aPublisher.EndPages();
				} else
				{
					result = true;
				}
			} finally
			{
				aJobHandler.PostProcess();
			}

			return result;
		}

		private static bool IsExportToPDF(Publisher aPublisher)
		{
			// True only for a PDFPublisher whose IsExport reports true; the base Publisher always
			// reports false.
			return aPublisher is PDFPublisher && aPublisher.IsExport();
		}

		/// <summary>
		/// currentPageIndex is shared across the configurations of one PDF and advances for every
		/// page. Only the first page of a document is stored, so after three earlier pages the next
		/// new document gets DocumentIndex 3.
		/// </summary>
		private static void AddDocumentDataFromGeneratedPage(Publisher publisher, GeneratedPage generatedPage, ref int currentPageIndex)
		{
			// The counter advances before the duplicate check, so later pages of an already stored
			// document still move the position on.
			++currentPageIndex;

			string documentId = publisher.GetDocumentIdFromUniqueKey(generatedPage.UniqueKey);

			if (publisher.DocumentsData.ContainsKey(documentId))
			{
				return;
			}

			var documentData = new Publisher.DocumentData
			{
				DocumentIndex = currentPageIndex - 1,
				ViewPort = generatedPage.ViewPort,
				MaxYExtent = generatedPage.MaxYExtent
			};
			publisher.DocumentsData.Add(documentId, documentData);
		}
	}
}
