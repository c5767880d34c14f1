using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using HyperLynxConnector.Helpers;
using PCB;
using Path = System.IO.Path;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace HyperLynxConnector
{
	public class HyperLynx_Export
	{
		public static char[] nonusableymbols = new char[]
		{
			'\\',
			'(',
			')',
			'/',
			';',
			'!',
			'<',
			'>',
			'|',
			',',
			'`',
			'"',
			'$',
			'\'',
			'=',
			'&',
			'.'
		};

        public static void FullExport(string type, HyperLynxConnectorViewModel viewModel)
		{
			IPCB_Board board = DXPHelper.FindPCB();
			if (board is null)
				return;
			string boardFolder = Path.GetDirectoryName(board.GetState_FileName());

            if (!Commands.CheckFolderRights(boardFolder))
			{
                boardFolder = Path.Combine(HyperLynxConnectorViewModel.default_settingpath, Path.GetFileNameWithoutExtension(board.GetState_FileName()));
            }

			DirectoryInfo export_folder = new DirectoryInfo(Path.Combine(boardFolder, viewModel.export_folder));
            if (type == "launchPI")
            {
                export_folder = new DirectoryInfo(Path.Combine(boardFolder, viewModel.export_folderPI));
            }

			viewModel.hypfile = HYP(export_folder, viewModel.NameforHYP, viewModel.ValueforHYP);
			if (viewModel.hypfile == "No")
				return;

			SaveChainsNets_toPowerNet(viewModel);

			BUD(export_folder, viewModel);
			CFG(new DirectoryInfo(Path.Combine(boardFolder, viewModel.export_folderPI)), viewModel);

            UpdateFoldersToINI(viewModel);

            if (type == "save")
            {
                REF(export_folder, viewModel);
                string path = export_folder.FullName;
                if (Directory.Exists(path))
                {
                    Process.Start("explorer.exe", path);
                }
				else
					MessageBox.Show("No found board information. Please pre-setup database", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

            }
			else
			{
				if (type == "launchSI")
					REF(export_folder, viewModel);

				if (!string.IsNullOrEmpty(viewModel.bswexe))
				{
					if (!string.IsNullOrEmpty(viewModel.hypfile))
					{
                        if (File.Exists(viewModel.bswexe))
						{
							if (File.Exists(viewModel.hypfile))
                                Process.Start(viewModel.bswexe, "\"" + viewModel.hypfile + "\"");
							else
							{
								MessageBox.Show( viewModel.hypfile + "\n\nCan't find the file" , "Error", MessageBoxButton.OK, MessageBoxImage.Error);
							}
                        }
						else
                            MessageBox.Show(viewModel.bswexe + "\n\nCan't find the file bsw.exe of HyperLynx", "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                }
				else
					Process.Start("explorer", export_folder.FullName);
            }
        }

		private static void SaveChainsNets_toPowerNet(HyperLynxConnectorViewModel viewModel)
        {
            foreach (HyperLynxConnectorViewModel.Chain chain in viewModel.AllChains)
			{
                string voltage = PI_Analyze.GetVoltage(chain.SelectedPowerNetName, viewModel);

                foreach (IPCB_Net tnet in chain.Nets)
                {
					for (int i = 0; i < viewModel.PowerNets.Count; i++)
					{
                        if (viewModel.PowerNets[i].Net.Equals(tnet))
						{
							viewModel.PowerNets[i].Voltage = voltage;
                        }
					}
                }
            }
        }

		public static void REF(DirectoryInfo export_folder, HyperLynxConnectorViewModel viewmodel)
		{
			if (viewmodel.ComponentsRows.Count == 0)
				return;

			IPCB_Board board = DXPHelper.FindPCB();

			if (board is null)
				return;

			string path = export_folder.FullName;
			string filepath = Path.Combine(path, Path.GetFileNameWithoutExtension(board.GetState_FileName()) + ".ref");
			string fileText = "*\n* RefDes model auto-assign file *\n*\n";

			foreach (dynamic row in viewmodel.ComponentsRows)
			{
				string RefDes = row.RefDes?.ToString();
				string Value = row.Value?.ToString();

				string IBIS = row.IBIS?.ToString();
				string IBISComponent = row.Component?.ToString();
				string T = row.T?.ToString();

				if (!string.IsNullOrEmpty(T))
					Value = Commands.ConvertValue(T, Value);

				if (!string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(RefDes))
				{
					if (Value.ToString().Trim() != "")
						fileText += RefDes + ", " + Value + "\n";
				}

				if (!string.IsNullOrEmpty(IBIS) && !string.IsNullOrEmpty(IBISComponent))
				{
					if (IBIS.ToString().Trim() != "" && IBISComponent.Trim() != "")
						fileText += RefDes + ", " + IBIS + ".ibs, " + IBISComponent + "\n";
				}
			}


			try
			{
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);
				if (File.Exists(filepath))
					File.Delete(filepath);

				File.WriteAllText(filepath, fileText, Encoding.Default);
			}
			catch
			{
			}
		}

		private class HypLine
		{
			public string Designator;
			public string NAME = "";
			public string VAL = "";
			public string L;
		}

		public static string HYP(DirectoryInfo export_folder, string panel_ParameterOfName, string panel_ParameterOfValue)
		{
			IPCB_Board _pcbBoard = DXPHelper.FindPCB();

			if (_pcbBoard is null)
				return "";

			RT_ClientServerInterface.IDXPProject proj = DXPHelper.GetFocusedProject();

			if (proj is null)
			{
                var result = MessageBox.Show("For create *.HYP file opened board should be in the project PcbPrj.\n\nDo you want to keep only BUD and REF files?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.No)
                    return "No";


                return "";
            }

			string _pcbFilePath = _pcbBoard.GetState_FileName();

            string outjoF = "[OutputJobFile]\nVersion=1.0\nCaption=\nDescription=\nVaultGUID=\nItemGUID=\nItemHRID=\nRevisionGUID=\nRevisionId=\nVaultHRID=\nAutoItemHRID=\nNextRevId=\nFolderGUID=\nLifeCycleDefinitionGUID=\nRevisionNamingSchemeGUID=\n\n[OutputGroup1]\nName=Job Group\nDescription=\nTargetOutputMedium=Folder Structure\nVariantName=[No Variations]\nVariantScope=1\nCurrentConfigurationName=\nTargetPrinter=\nPrinterOptions=Record=PrinterOptions|Copies=1|Duplex=1|TrueTypeOptions=3|Collate=1|PrintJobKind=1|PrintWhat=1\nOutputMedium1=Print Job\nOutputMedium1_Type=Printer\nOutputMedium1_Printer=\nOutputMedium1_PrinterOptions=Record=PrinterOptions|Copies=1|Duplex=1|TrueTypeOptions=3|Collate=1|PrintJobKind=1|PrintWhat=1\nOutputMedium2=PDF\nOutputMedium2_Type=Publish\nOutputMedium3=Folder Structure\nOutputMedium3_Type=GeneratedFiles\nOutputMedium4=Video\nOutputMedium4_Type=Multimedia\nOutputType1=HyperLynx\nOutputName1=HyperLynx (AutoPCB)\nOutputCategory1=Export\nOutputDocumentPath1=" + Path.GetFileName(_pcbFilePath) + "\nOutputVariantName1=\nOutputEnabled1=1\nOutputEnabled1_OutputMedium1=0\nOutputEnabled1_OutputMedium2=0\nOutputEnabled1_OutputMedium3=1\nOutputEnabled1_OutputMedium4=0\nOutputDefault1=0\nConfiguration1_Name1=OutputConfigurationParameter1\nConfiguration1_Item1=Format=HyperLynx File (*.HYP)|Record=UniExporterView\n\n[PublishSettings]\nOutputFilePath2=\nReleaseManaged2=1\nOutputBasePath2=Project Outputs for Free Documents\nOutputPathMedia2=\nOutputPathMediaValue2=\nOutputPathOutputer2=[Output Type]\nOutputPathOutputerPrefix2=\nOutputPathOutputerValue2=\nOutputFileName2=\nOutputFileNameMulti2=\nUseOutputNameForMulti2=1\nOutputFileNameSpecial2=\nOpenOutput2=1\nPromptOverwrite2=1\nPublishMethod2=0\nZoomLevel2=50\nFitSCHPrintSizeToDoc2=1\nFitPCBPrintSizeToDoc2=1\nGenerateNetsInfo2=1\nMarkPins2=1\nMarkNetLabels2=1\nMarkPortsId2=1\nGenerateTOC2=1\nShowComponentParameters2=1\nGlobalBookmarks2=0\nPDFACompliance2=Disabled\nPDFVersion2=Default\nOutputFilePath3=" + export_folder + "\nReleaseManaged3=0\nOutputBasePath3=" + export_folder + "\nOutputPathMedia3=\nOutputPathMediaValue3=\nOutputPathOutputer3=\nOutputPathOutputerPrefix3=\nOutputPathOutputerValue3=\nOutputFileName3=\nOutputFileNameMulti3=\nUseOutputNameForMulti3=1\nOutputFileNameSpecial3=\nOpenOutput3=0\nOutputFilePath4=\nReleaseManaged4=1\nOutputBasePath4=Project Outputs for Free Documents\nOutputPathMedia4=\nOutputPathMediaValue4=\nOutputPathOutputer4=[Output Type]\nOutputPathOutputerPrefix4=\nOutputPathOutputerValue4=\nOutputFileName4=\nOutputFileNameMulti4=\nUseOutputNameForMulti4=1\nOutputFileNameSpecial4=\nOpenOutput4=1\nPromptOverwrite4=1\nPublishMethod4=5\nZoomLevel4=50\nFitSCHPrintSizeToDoc4=1\nFitPCBPrintSizeToDoc4=1\nGenerateNetsInfo4=1\nMarkPins4=1\nMarkNetLabels4=1\nMarkPortsId4=1\nMediaFormat4=Windows Media file (*.wmv,*.wma,*.asf)\nFixedDimensions4=1\nWidth4=352\nHeight4=288\nMultiFile4=0\nFramesPerSecond4=25\nFramesPerSecondDenom4=1\nAviPixelFormat4=7\nAviCompression4=MP42 MS-MPEG4 V2\nAviQuality4=100\nFFmpegVideoCodecId4=13\nFFmpegPixelFormat4=0\nFFmpegQuality4=80\nWmvVideoCodecName4=Windows Media Video V7\nWmvQuality4=80\n\n[GeneratedFilesSettings]\nRelativeOutputPath2=\nOpenOutputs2=1\nRelativeOutputPath3=" + export_folder + "\nOpenOutputs3=0\nAddToProject3=0\nTimestampFolder3=0\nUseOutputName3=0\nOpenODBOutput3=0\nOpenGerberOutput3=0\nOpenNCDrillOutput3=0\nOpenIPCOutput3=0\nEnableReload3=0\nRelativeOutputPath4=\nOpenOutputs4=1\n";

            string _outjobfilecontent = outjoF;
            string _outjobFolder = export_folder.FullName;
            string _outjobFilePath = Path.Combine(_outjobFolder, Path.GetFileNameWithoutExtension(_pcbFilePath) + ".outjob");
            string hypfile = Path.Combine(_outjobFolder, Path.GetFileNameWithoutExtension(_pcbFilePath) + ".HYP");
            try
            {
                if (!Directory.Exists(_outjobFolder))
                    Directory.CreateDirectory(_outjobFolder);
                if (File.Exists(_outjobFilePath))
                    File.Delete(_outjobFilePath);

                File.WriteAllText(_outjobFilePath, _outjobfilecontent, Encoding.Default);
            }
            catch (Exception e)
            {
				MessageBox.Show("The file cannot be created: \n" + _outjobFilePath + "\n\n" + e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
				return "";
            }

            try
            {
                proj.DM_AddSourceDocument(_outjobFilePath);
                RT_ClientServerInterface.IServerDocument _outJobSd = IClientHelper.OpenDocumentShowOrHide(DXP.GlobalVars.Client, "OUTPUTJOB", _outjobFilePath, false);
                DXP.GlobalVars.Client.ShowDocument(_outJobSd);
                DXP.Utils.RunCommand("WorkspaceManager:Print", "Action=Run|ObjectKind=OutputBatch|DisableDialog=True");
                DXP.GlobalVars.Client.CloseDocument(_outJobSd);
                proj.DM_RemoveSourceDocument(_outjobFilePath);
                File.Delete(_outjobFilePath);
                if (File.Exists(hypfile))
                {
                    SetHypFileData(_pcbBoard, ref hypfile, panel_ParameterOfName, panel_ParameterOfValue);
                    return hypfile;
                }
                else
                    MessageBox.Show("Not found HyperLynx Exporter. \n\nPlease run Extensions and Updates -> " +
						"Configure in Melnotro Designer and install the \"HyperLynx.PCB export to HyperLynx format\" plugin.", "Error",  MessageBoxButton.OK, MessageBoxImage.Error);
                return "";
            }
            catch (Exception e)
            {
                MessageBox.ShowError("Failed to write NAME and VAL data to the HYP-file\n\n" + e.Message, "Error");
                return "";
            }
        }

		public static void BUD(DirectoryInfo export_folder, HyperLynxConnectorViewModel viewmodel)
		{
			if (viewmodel.LayerStack.Count == 0|| viewmodel.PowerNets.Count == 0)
				return;

			string fileText = "{BUD} WARNING: Do not edit this file! It is re-written automatically by BoardSim.";
			fileText += "\n{VERSION=2.200}\n";

			string geom_layers_loss_cap = "{VIA_LC=AUTO\n(G  L=2.00000e-010  C=2.50000e-013 )\n(P  N=35  L=-0  C=-0 )\n(P  N=36  L=-0  C=-0 )\n(P  N=37  L=-0  C=-0 )\n(P  N=38  L=-0  C=-0 )\n}\n";

			string tempertature = "{GLOBAL_SIM_PARAMS\n(P F=yes C=yes J=no U=no A=yes B=yes S=TYPICAL)\n}\n{TEMPERATURE=2.000000e+001}\n\n{SPICE_TEMPERATURE\n(P T=27 USE=NO)\n}\n{DCCGROUPS\n(G NAME=Group1)\n(G NAME=Group2)\n(G NAME=Group3)\n}\n{DCCAPACITORS\n}\n";

			string ddd_format = "{REMOVE_NFP=NO\n}\n\n{CHECK_AND_FIX_SHORTAGES\n(CHECK=NO)\n(TYPES_TO_FIX=0)\n}\n";

			struct_fullexport exportData;
			exportData.viewmodel = viewmodel;

			fileText += BUD__STACKUP(ref exportData) +
			geom_layers_loss_cap +
			BUD__SUPPLIES(ref exportData) +
			BUD__VALUES(ref exportData) +
			BUD__NET_RULES(ref exportData) +
			tempertature +
			ddd_format +
			BUD__DIFF_PAIR_CANDIDATES(ref exportData) +
			BUD_PI_VRM(ref exportData) +
			BUD_PI_SIGNAL_SOURCES(ref exportData) +
			"{END}";

			IPCB_Board board = DXPHelper.FindPCB();

			if (board is null)
				return;

			string path = export_folder.FullName;
			string filepath = Path.Combine(path, Path.GetFileNameWithoutExtension(board.GetState_FileName()) + ".bud");
			
			try
			{
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);
				if (File.Exists(filepath))
					File.Delete(filepath);

				File.WriteAllText(filepath, fileText, Encoding.Default);
			}
			catch
			{
			}
		}

		public static void CFG(DirectoryInfo export_folder, HyperLynxConnectorViewModel viewmodel)
		{
			if (viewmodel.AllChains.Count == 0)
				return;

			struct_pivrm pivrm;
			pivrm.SelectedStartICPins = null;

			string path = export_folder.FullName;
			string filepath = Path.Combine(path, "pi.cfg");
			string fileText = "*\n* HyperLynx Connector PI config file *\n*\n";
			int chainId = 1;

			foreach (HyperLynxConnectorViewModel.Chain chain in viewmodel.AllChains)
			{
				pivrm.SelectedStartICPins = null;
				fileText += "{CHAIN ID=" + chainId + " SelectedStartIC=" + chain.SelectedStartIC + " SelectedPowerNet=" + chain.SelectedPowerNet.GetState_Name() + " ParameterName=\"" + chain.ParameterName + "\"\n";

				foreach (PIRow row in chain.PIResistorsValues)
					fileText += BUD_PI_VRM_ItemLine("PIResistorsValues", row);

				foreach (HyperLynxConnectorViewModel.ChainItem item in chain.TableChain)
					fileText += BUD_PI_SIGNAL_SOURCES_ItemLine(item, ref pivrm);

				if (pivrm.SelectedStartICPins != null)
				{
					foreach (PIRow pin in pivrm.SelectedStartICPins)
						fileText += BUD_PI_VRM_ItemLine("SelectedStartICPins", pin);
				}

				fileText += "}\n";
				chainId++;
			}

			try
			{
				if (!Directory.Exists(path))
					Directory.CreateDirectory(path);
				if (File.Exists(filepath))
					File.Delete(filepath);

				File.WriteAllText(filepath, fileText, Encoding.Default);
			}
			catch
			{
			}
		}

		private static void SetHypFileData(IPCB_Board _pcbBoard, ref string hypfile, string panel_ParameterOfName, string panel_ParameterOfValue)
		{
			List<HypLine> _addingdata = new List<HypLine>();
            if (_pcbBoard is null)
                return;
            IPCB_BoardIterator _iterator = IPCB_BoardHelper.BoardIterator_Create(_pcbBoard);
            IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(_iterator, new TObjectSet(TObjectId.eComponentObject));
            _iterator.AddFilter_AllLayers();
            IPCB_BoardIteratorHelper.AddFilter_Method(_iterator, TIterationMethod.eProcessAll);

            IPCB_Primitive _pcbObject = IPCB_AbstractIteratorHelper.FirstPCBObject(_iterator);
            while (_pcbObject != null)
            {
                if (IPCB_PrimitiveHelper.GetState_ObjectID(_pcbObject) == TObjectId.eComponentObject)
                {
                    IPCB_Component _component = _pcbObject as IPCB_Component;
                    IPCB_Text _designatorText = IPCB_ComponentHelper.GetState_Name(_component);
                    if (_designatorText != null)
                    {
                        #region get REF
                        string designator = _designatorText.GetState_Text().Trim();
                        if (!string.IsNullOrEmpty(designator) && designator.IndexOfAny(Path.GetInvalidFileNameChars()) == -1)
                        {
                            var _parameters = _component as IPCB_PrimitiveParameters;
                            var _hypline = new HypLine();
                            _hypline.Designator = designator;
                            IPCB_Parameter _param;

                            _param = IPCB_PrimitiveParametersHelper.FindParameterByName(_parameters, panel_ParameterOfName);
                            if (_param != null && !string.IsNullOrEmpty(_param.GetValue()))
                            {
                                _hypline.NAME = _param.GetValue();
                            }
                            else if (panel_ParameterOfName == "Comment")
                                _hypline.NAME = IPCB_ComponentHelper.GetState_Comment(_component).GetState_Text();
                            else if (panel_ParameterOfName == "Description")
                                _hypline.NAME = _component.GetState_DescriptorString();
                            else if (panel_ParameterOfName == "DesignItemID")
                                _hypline.NAME = _component.GetState_SourceCompDesignItemID();

                            string newvalue = "";
                            if (_hypline.NAME is null) _hypline.NAME = "";
                            for (int i = 0; i < _hypline.NAME.Length; i++)
                            {
                                if (!nonusableymbols.Contains(_hypline.NAME[i]))
                                    newvalue += _hypline.NAME[i];
                            }
                            _hypline.NAME = newvalue;

                            if (!string.IsNullOrEmpty(panel_ParameterOfValue))
							{
                                if (panel_ParameterOfValue == "Comment")
                                    _hypline.VAL = IPCB_ComponentHelper.GetState_Comment(_component).GetState_Text();
                                else if (panel_ParameterOfValue == "Description")
                                    _hypline.VAL = _component.GetState_DescriptorString();
                                else if (panel_ParameterOfValue == "DesignItemID")
                                    _hypline.VAL = _component.GetState_SourceCompDesignItemID();
                                else
								{
                                    IPCB_Parameter _param2 = IPCB_PrimitiveParametersHelper.FindParameterByName(_parameters, panel_ParameterOfValue);
                                    if (_param2 != null && !string.IsNullOrEmpty(_param2.GetValue()))
                                    {
                                        _hypline.VAL = _param2.GetValue();
                                    }
                                }
                            }

                            if (_hypline.VAL is null)
                                _hypline.VAL = "";


                            string _top = "Top";
                            string _bot = "Bottom";
                            IPCB_LayerObjectIterator _lyerObjectIterator = IPCB_LayerStackBaseHelper.Iterator(IPCB_BoardHelper.GetState_MasterStack(_pcbBoard));
                            bool _isNext = _lyerObjectIterator.First();
                            while (_isNext)
                            {
                                V7_Layer _layer = new V7_Layer(IPCB_LayerIteratorHelper.Layer(_lyerObjectIterator));
                                if (_layer.IsSignalLayer())
                                {
                                    IPCB_SignalLayer _sgLayer = (IPCB_SignalLayer)IPCB_LayerObjectIteratorHelper.LayerObject(_lyerObjectIterator);
                                    if (_top == "Top")
                                        _top = _sgLayer.GetState_LayerName();
                                    _bot = _sgLayer.GetState_LayerName();
                                }
                                _isNext = _lyerObjectIterator.Next();
                            }
                            _hypline.L = _top;
                            if (IPCB_PrimitiveHelper.GetState_Layer(_component) == TV6_Layer.eBottomLayer)
                                _hypline.L = _bot;

                            _addingdata.Add(_hypline);
                        }
						#endregion

					}

                }
                _pcbObject = IPCB_AbstractIteratorHelper.NextPCBObject(_iterator);
            }
            IPCB_BoardHelper.BoardIterator_Destroy(_pcbBoard, ref _iterator);


            string[] hypArray = System.IO.File.ReadAllLines(hypfile);
            bool isDevives = false;
            for (int i = 0; i < hypArray.Count(); i++)
            {
                if (hypArray[i] == "{DEVICES")
                {
                    isDevives = true;
                    continue;
                }
                if (isDevives)
                {
                    if (hypArray[i].Contains("}"))
                    {
                        break;
                    }
                    foreach (HypLine _item in _addingdata)
                    {
                        #region getHYP
                        if (hypArray[i].Contains("REF=" + _item.Designator + " "))
                        {

                            string _line2 = "  (? REF=" + _item.Designator;
                            if (!string.IsNullOrEmpty(_item.NAME))
                                _line2 += " NAME=\"" + _item.NAME + "\"";
                            if (!string.IsNullOrEmpty(_item.VAL))
                                _line2 += " VAL=\"" + _item.VAL + "\"";
                            hypArray[i] = _line2 + " L=\"" + _item.L + "\")";
                        }
                        #endregion
                    }
                }
            }

            try
            {
                File.WriteAllLines(hypfile, hypArray);
            }
            catch
            {
            }
        }

        private static string BUD__STACKUP(ref struct_fullexport exportData)
		{
			string section = "{STACKUP\n";
			int isonelayer = 0;
			foreach (LayerStackRow layerStackRow in exportData.viewmodel.LayerStack)
			{
				string R = "";
				string R2 = " R?=NO";
				string LayerName = layerStackRow.LayerName.Replace(" ", "_");

				if (isonelayer == 0 || isonelayer == exportData.viewmodel.LayerStack.Count - 1)
				{
					R2 = " R?=YES";
					if (layerStackRow.Type == "Dielectric")
						R = " CO?=YES";
				}

				string LAYTYPE = "DIELECTRIC";

				string P2 = " ER=" + layerStackRow.Er.ToString().Replace(",", ".") + " LT=" + layerStackRow.LossTangent.ToString().Replace(",", ".") + R + " THC=0.3 ATCHMETAL=NONE RFTYPE=UNDEFIEND";

				string MAT = " M=FR-4";
				string LAYNAME = "";
				if (layerStackRow.Type == "Metal")
				{
					LAYTYPE = layerStackRow.Usage.ToUpper();
					P2 = " P=0 W=1.000e-004 RB=1.72400e-008 TC=0.00393 THC=393.693 DZ0=0 SP=SOLID EF=0.741 NST=Y";

					MAT = " M=COPPER";
					LAYNAME = " L=\"" + LayerName + "\"";
				}

				if (layerStackRow.Type == "Dielectric")
				{
					LAYNAME = " L=\"" + LayerName + "\"";
				}
				string COL2 = " COL=0";
				if (isonelayer == 0)
					COL2 = " COL=FF";
				if (isonelayer == exportData.viewmodel.LayerStack.Count - 1)
					COL2 = " COL=80FF00";


				string T = " T=";
				double Thickness = 0;
				double.TryParse(layerStackRow.Thickness.ToString(), out Thickness);
				if (layerStackRow.ThicknessUnits == "Mils")
				{
					Thickness = EDP.Utils.CoordToMMs(EDP.Utils.MilsToCoord(Thickness));
				}

				T = " T=" + (Thickness  / 1000).ToString("E4").Replace("E", "e").Replace(',', '.');
				section = string.Concat(new string[]
				{
					section,
					"(",
					LAYTYPE,
					R2,
					COL2,
					T,
					P2,
					LAYNAME,
					MAT,
					")\n"
				});
				isonelayer++;
			}
			section += "}\n\n";
			return section;
		}

		private static string BUD__SUPPLIES(ref struct_fullexport exportData)
		{
			string section = "{SUPPLIES\n";
			foreach (PowerNetRow powerNetRow in exportData.viewmodel.PowerNets)
			{
				if (!powerNetRow.Enable)
				{
					continue;
				}
				string Name = powerNetRow.Name;
				string Voltage = powerNetRow.Voltage;
				if (Name is null || Voltage is null)
				{
					continue;
				}

				if (Name.ToString() == "" || Voltage.ToString() == "")
				{
					continue;
				}

				section = string.Concat(new string[]
				{
					section,
					"(S NAME=",
					Name.ToString(),
					" VAL=",
					Voltage.ToString(),
					" V?=NO C?=NO)\n"
				});
			}
			section += "}\n";
			return section;
		}

		private static string BUD__DIFF_PAIR_CANDIDATES(ref HyperLynx_Export.struct_fullexport exportData)
		{
			if (exportData.viewmodel.DifferentialPairs.Count > 0)
			{
				string section = "{DIFF_PAIR_CANDIDATES\n";
				foreach (string differentialPair in exportData.viewmodel.DifferentialPairs)
				{
					string[] netNames = differentialPair.Trim().Split(new string[]
					{
						" <-> "
					}, StringSplitOptions.None);
					if (netNames.Count<string>() > 1)
					{
						section = string.Concat(new string[]
						{
							section,
							"(DP NET1=",
							netNames[0],
							" NET2=",
							netNames[1],
							" )\n"
						});
					}
				}
				section += "}\n";
				return section;
			}
			return "";
		}

		private static string BUD__NET_RULES(ref HyperLynx_Export.struct_fullexport exportData)
		{
			string section = "{NET_RULES\n(R C = \"(All)\" MIN_DELAY=-5.00000e-09 MAX_DELAY=1.00000e-06 S_OVERSHOOT_LOW=0.3 S_OVERSHOOT_HIGH=0.3 CROSSTALK=" + (exportData.viewmodel.default_crosstalk / 1000).ToString().Replace(',', '.') + " STIMULUS=" + exportData.viewmodel.default_stimulus + " STIM_FREQ=" + (exportData.viewmodel.default_frequency * (1e6)).ToString("E4").Replace("E", "e").Replace(',', '.') + " STIM_DUTY=" + exportData.viewmodel.default_dutycycle.ToString();

			if (double.TryParse(exportData.viewmodel.default_delay, out double def_delay))
				section += " STIM_DELAY=" + (def_delay / 1e9).ToString("E4").Replace("E", "e").Replace(',', '.');

			section += ")\n";
			foreach (NetRuleRow netRuleRow in exportData.viewmodel.PowerRules)
			{
				string NetClass = netRuleRow.NetClass;
				if (NetClass == "(All)")
				{
					continue;
				}
				
				string STIMULUS = netRuleRow.Stimulus;
				string STIM_DELAY = netRuleRow.InitialDelay;
				double STIM_DUTY = netRuleRow.DutyCycle;
				double STIM_FREQ = netRuleRow.Frequence;
				double CROSSTALK = netRuleRow.Crosstalk;

				string CROSSTALKt = "";
				string STIMULUSt = "";
				string STIM_DELAYt = "";
				string STIM_FREQt = "";
				string STIM_DUTYt = "";
				if (STIMULUS != exportData.viewmodel.default_stimulus)
					STIMULUSt = " STIMULUS=" + STIMULUS;				
				if (STIM_DELAY != exportData.viewmodel.default_delay)
				{					
					if (double.TryParse(STIM_DELAY, out double stimdelay))
						STIM_DELAYt = " STIM_DELAY=" + (stimdelay/1e9).ToString("E4").Replace("E", "e").Replace(',', '.');
				}
				if (STIM_FREQ != exportData.viewmodel.default_frequency)
					STIM_FREQt = " STIM_FREQ=" + (STIM_FREQ * 1e6).ToString("E4").Replace("E", "e").Replace(',', '.');
				if (STIM_DUTY != exportData.viewmodel.default_dutycycle)
					STIM_DUTYt = " STIM_DUTY=" + STIM_DUTY.ToString();
				if (CROSSTALK != exportData.viewmodel.default_crosstalk)
					CROSSTALKt = " CROSSTALK=" + (CROSSTALK/1000).ToString().Replace(',', '.');

				if ((CROSSTALKt != "" || STIMULUSt != "" || STIM_DELAYt != "" || STIM_FREQt != "") || STIM_DUTYt != "")
				{
					section = string.Concat(new string[]
					{
						section,
						"(R N = \"",
						NetClass,
						"\"",
						CROSSTALKt,
						STIMULUSt,
						STIM_DELAYt,
						STIM_FREQt,
						STIM_DUTYt,
						")\n"
					});
				}
			}
			section += "}\n";
			return section;
		}

		private static string BUD__VALUES(ref struct_fullexport exportData)
		{
			string section = "{VALUES\n";
			foreach (KeyValuePair<string, string> keyValuePair in exportData.viewmodel.ResistanceValues)
			{
				string ComponentType = Commands.GetComponentType(keyValuePair.Key, exportData.viewmodel);
				if (ComponentType == "R")
					section =  section + "(V REF=" + keyValuePair.Key + " VAL=" + Commands.ConvertToDigit(keyValuePair.Value) + ")\n";
				else
				{
					string tVALUE = "0";
					foreach (dynamic row in exportData.viewmodel.ComponentsRows)
					{
						string tRefDes =  row.RefDes?.ToString();
						string tValue = row.Value?.ToString();

						if (tRefDes == keyValuePair.Key)
						{
							tVALUE = tValue;
							break;
						}
					}

					section = section + "(V REF=" + keyValuePair.Key + " VAL=" + Commands.ConvertToDigit(tVALUE) + " VAL2=" + Commands.ConvertToDigit(keyValuePair.Value) + ")\n";

				}
			}
			section += "}\n";
			return section;
		}

		private static string BUD_PI_VRM(ref HyperLynx_Export.struct_fullexport exportData)
		{
			int tempid = 0;
			string section = "{PI_VRM\n";
			var All_Chains = exportData.viewmodel.AllChains;

			foreach (HyperLynxConnectorViewModel.Chain Chain in All_Chains)
			{
				foreach (HyperLynxConnectorViewModel.ChainItem item in Chain.TableChain)
				{
					if (item.GroupType.Equals("1 Source IC"))
					{
						string treq = "";
						string tref = "";
						int p = 1;
						int r = 1;
						foreach (PIRow pin in item.Pins)
						{
							if (pin.Checked)
							{
								treq = treq + " PWR_PIN" + p + "=" + item.RefDes + "|" + pin.Name;
								p++;
							}
						}
						foreach (IPCB_Pad pin in item.RefNetPads)
						{
							tref = tref + " REF_PIN" + r + "=" + item.RefDes + "|" + pin.GetState_Name();
							r++;
						}

						string t_net = " PWR_NET=" + item.NetNames;
						string t_ref = "";
						if (!string.IsNullOrEmpty(Chain.RefNet))
						{
							t_ref = " REF_NET=" + Chain.RefNet;
						}

						section = section + "(VRM ID=" + tempid + " PHASES=1 TYPE=SIMPLE V=" + PI_Analyze.GetVoltage(item.NetNames, exportData.viewmodel) + " MAXBOOSTV=0)\n";
						section = section + "(PHASE VRM=" + tempid + " PERCENT=100.000000 R=0 L=2.00000e-09" + t_net + t_ref + treq + tref + " )\n";
						tempid++;
					}
				}
			}
			section += "}\n";
			return section;
		}

		internal static string BUD_PI_VRM_ItemLine(string TYPE, PIRow row)
        {
			return "(PIRow TYPE=" + TYPE + " Name=" + row.Name + " Value=" + row.Value.ToString() + " Checked=" + row.Checked.ToString() + " )\n";
		}
		private static string BUD_PI_SIGNAL_SOURCES(ref HyperLynx_Export.struct_fullexport exportData)
		{
			string section = "{PI_SIGNAL_SOURCES\n";
			var All_Chains = exportData.viewmodel.AllChains;

			foreach (HyperLynxConnectorViewModel.Chain Chain in All_Chains)
			{
				foreach (HyperLynxConnectorViewModel.ChainItem item in Chain.TableChain)
				{
					string refNet = Chain.RefNet;
					if (item.GroupType.Equals("3 Sink IC(s)"))
					{
						if (!string.IsNullOrEmpty(item.Current))
						{
							if (double.TryParse(item.Current.Trim('.').Trim('A').Trim('m'), out double rCurr))
							{
								if (item.Current.Contains("m"))
								{
									rCurr = rCurr / 1000;
								}

								double IDC = rCurr / item.Pads.Count;

								foreach (IPCB_Pad pin in item.Pads)
								{
									section = section + "(DC REF_PIN=" + item.RefDes + "|" + pin.GetState_Name() + " I="+ IDC.ToString().Replace(',', '.') + " R=1e+06)\n";
									if (!string.IsNullOrEmpty(refNet))
										section += "(REF_DATA PIN=" + item.RefDes + "|" + pin.GetState_Name() + " REF_NET=" + refNet + " )\n";
								}
							}
						}
					}
				}
			}

			section += "}\n";
			return section;
		}

		internal static string BUD_PI_SIGNAL_SOURCES_ItemLine(HyperLynxConnectorViewModel.ChainItem item, ref struct_pivrm pivrm)
		{
			if (item.GroupType.Equals("1 Source IC"))
				pivrm.SelectedStartICPins = item.Pins;

			return "(ChainItem " +
				" Type=" + item.Type + 
				" RefDes=" + item.RefDes +
				" Pin=" + item.PinNames +
				" RefNet=" + item.RefNet +
				" Voltage=" + item.Voltage +
				" Resistance=" + item.Resistance +
				" Current=" + item.Current +
				" ResistanseEnabled=" + item.ResistanseEnabled +
				" IC=" + item.IC +
				" )\n";
		}

		[StructLayout(LayoutKind.Auto)]

		private struct struct_fullexport
		{
			public HyperLynxConnectorViewModel viewmodel;
		}

		[StructLayout(LayoutKind.Auto)]

		internal struct struct_pivrm
        {
			public ObservableCollection<PIRow> SelectedStartICPins;
		}

		private string CheckValidFileName(string fullpath)
		{
			if (!CheckUTF8(fullpath)) // detect non-Latin unicode
				return null;

			foreach (var c in Path.GetInvalidPathChars())
			{
				fullpath = fullpath.Replace(c.ToString(), "");
			}
			return null;
		}

		public static bool CheckUTF8(string str)
		{
			return Encoding.UTF8.GetByteCount(str) == str.Length;
		}
		private static void UpdateFoldersToINI(HyperLynxConnectorViewModel viewModel)
        {
			HyperLynx_Import.Load_IBIS_folder_list(viewModel);
			Commands.GetSettings(viewModel);
			var settingsPanel = new WPF.SettingsPanel(viewModel);
            settingsPanel.Show();
            settingsPanel.Close();
            Commands.GetSettings(viewModel);
        }
	}
}
