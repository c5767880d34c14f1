/*
 * Abstract base for an output medium owned by an `OutputGroup`. Subclasses supply the settings
 * object, the file extension, generation, the settings form and type names. The constructor calls
 * the virtual `CreateSettings`, so an override runs before the derived constructor body and must
 * not rely on fields that body sets. Output file names are predicted from the settings, the
 * group's target prefix and each configuration. Printing geometry comes from the target printer
 * when its canvas handle can be allocated, and from fixed default values otherwise.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using RT_ClientServerInterface;
using System.IO;
using DelphiObjects_Interfaces;
using WS_Interfaces;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using RT_Outputs;
using OutJob_Interfaces;
using Melnotro.Dxp.Interfaces;
using WS_FormObjects.Interfaces;
using Melnotro.Dxp.Classes;

/// <summary>
/// Derives from `Connective`, and its adapter is an `OutputMediumAdapter` over this instance.
/// </summary>
internal abstract class OutputMedium : Connective
   {
   public string Name { get; set; }

   public OutputGroup OutputGroup { get; protected set; }

   public OutputMediumSettings Settings { get; protected set; }

   public IOutputGenerator CurrentOutputGenerator { get; set; }

   public OutputMedium(Connective aOutputGroup) : base(null)
      {
      // The argument must be an `OutputGroup`, otherwise the cast throws.
      this.OutputGroup = (OutputGroup)aOutputGroup;
      this.Settings = CreateSettings();
      this.CurrentOutputGenerator = null;
      }

   protected override IAdapter DoCreateAdapter()
      {
      return new OutputMediumAdapter(this);
      }

   protected Project Project()
      {
      return (Project)((OutputGroup)this.OutputGroup).Project;
      }

   public abstract OutputMedium Clone();

   public abstract bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, IOutputProgressHandler onBeforeOutput, IOutputProgressHandler onAfterOutput);

   public abstract bool RunSettingsForm(string outJobFileName, ref string aParams, bool aReadOnly);

   public abstract string TypeString();

   public abstract string MediumClassName();

   /// <summary>
   /// By default uses the default printer from the printer set. Subclasses can override this to
   /// choose another target.
   /// </summary>
   protected virtual IWSM_EnhancedPrinterInfo GetTargetPrinter()
      {
      IWSM_EnhancedPrinterInfo Result;
      Result = DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();
      return Result;
      }

   /// <summary>
   /// The base returns null. `PredictOutputFileNames` and `OutputPath` dereference `Settings`, so a
   /// medium using them needs an override, while `ReleaseManaged` tolerates null.
   /// </summary>
   public virtual OutputMediumSettings CreateSettings()
      {
      return null;
      }

   public virtual void PredictOutputFileNames(ConnectiveList configurations, string outJobFileName, TStrings files)
      {
      // The relative output path is initialized from the job file before any path is computed
      // below.
      Settings.InitializeRelativeOutputPath(outJobFileName);

      OutputConfiguration outputConfiguration;
      string fileName, fileNameWithExt;

      // In separate-file mode one path per configuration is added. Otherwise a single entry
      // holding only the output path is added.
      if (Settings.SeparateFileForEachOutput())
         {
         for (int c = 0, c_max = configurations.Count; c < c_max; c++)
            {
            outputConfiguration = (OutputConfiguration)configurations[c];
            fileName = outputConfiguration.ViewName;
            // The view name is replaced by the multi-output name setting. A value starting with
            // '=' is resolved as a special string against the configuration, its group and the
            // project, and any other value is used literally.
            if (!Settings.UseOutputNameForMulti)
               {
               if (!string.IsNullOrEmpty(Settings.OutputFileNameMulti) && Settings.OutputFileNameMulti[0] == '=')
                  {
                  BasicUtils.ObjectSupports(outputConfiguration, out IOutputer aOutputer);
                  BasicUtils.ObjectSupports(outputConfiguration.OutputGroup, out IOutputJob aOutputJob);
                  fileName = StringUtils.Unnull(DelphiServiceConcentrator.Instance.SpecialStringsResolver().ResolveSpecialString(Settings.OutputFileNameMulti, aOutputer, aOutputJob, ((Project)this.Project()).ProjectAdapter()));
                  }
               else
                  {
                  fileName = StringUtils.Unnull(Settings.OutputFileNameMulti);
                  }
               }

            fileName = RtUtils.RemoveBadCharactersFromPath(fileName, '_');
            // Bad path characters are replaced with '_' before the extension changes. For example,
            // view "Assembly" with extension ".pdf" and prefix "X_" gives "X_Assembly.pdf" under
            // the output path.
            fileName = Path.ChangeExtension(fileName, OutputFileExtension());
            string outputPath = this.OutputPath(outputConfiguration);
            files.Add(Path.Combine(outputPath, ((OutputGroup)this.OutputGroup).TargetPrefix + fileName));
            }
         }
      else
         {
         string outputPath;
         if (configurations.Count > 0)
            {
            // The path is derived from the first configuration, or from null when the list is
            // empty.
            outputPath = this.OutputPath((Connective)configurations[0]);
            }
         else
            {
            outputPath = this.OutputPath(null);
            }
         files.Add(outputPath);
         }
      }

   public virtual void SetOutputPath(string aOutputPath)
      {
      }

   public virtual bool CanBeReleaseManaged()
      {
      return false;
      }

   /// <summary>
   /// Fallback geometry used when no printer handle is available. Pixel values match mils at 300
   /// dpi, e.g. 11693 mils × 300 / 1000 ≈ 3508 pixels and 8266 mils ≈ 2480 pixels. `ReferenceDC` is
   /// 0 because no printer canvas exists.
   /// </summary>
   internal static void LoadDefaultInputValues(ref TInputValues inputValues1)
      {
      inputValues1.Mils_PrintingWidth = 11378;
      inputValues1.Mils_PrintingHeight = 7953;
      inputValues1.Pixel_PrintingWidth = 3411;
      inputValues1.Pixel_PrintingHeight = 2383;
      inputValues1.Mils_MarginLeft = 160;
      inputValues1.Mils_MarginBottom = 160;
      inputValues1.ReferenceDC = 0;
      inputValues1.Pixel_PageWidth = 3508;
      inputValues1.Pixel_PageHeight = 2480;
      inputValues1.Pixel_MarginLeft = 48;
      inputValues1.Pixel_MarginBottom = 49;
      inputValues1.Mils_PageWidth = 11693;
      inputValues1.Mils_PageHeight = 8266;
      inputValues1.PixelsPerInchX = 300;
      inputValues1.PixelsPerInchY = 300;
      }

   internal static void LoadPrinterInputValues(ref TInputValues inputValues1, IWSM_EnhancedPrinterInfo targetPrinter)
      {
      inputValues1.Mils_PrintingWidth = targetPrinter.Mils_PrintingWidth();
      inputValues1.Mils_PrintingHeight = targetPrinter.Mils_PrintingHeight();
      inputValues1.Pixel_PrintingWidth = targetPrinter.Pixel_PrintingWidth();
      inputValues1.Pixel_PrintingHeight = targetPrinter.Pixel_PrintingHeight();
      inputValues1.Mils_MarginLeft = targetPrinter.Mils_MarginLeft();
      inputValues1.Mils_MarginBottom = targetPrinter.Mils_MarginBottom();
      // The reference device context is taken from a canvas helper created over the printer's
      // canvas.
      inputValues1.ReferenceDC = DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateCanvasHelper(targetPrinter.Canvas()).Handle();
      inputValues1.Pixel_PageWidth = targetPrinter.Pixel_PageWidth();
      inputValues1.Pixel_PageHeight = targetPrinter.Pixel_PageHeight();
      inputValues1.Pixel_MarginLeft = targetPrinter.Pixel_MarginLeft();
      inputValues1.Pixel_MarginBottom = targetPrinter.Pixel_MarginBottom();
      inputValues1.Mils_PageWidth = targetPrinter.Mils_PageWidth();
      inputValues1.Mils_PageHeight = targetPrinter.Mils_PageHeight();
      inputValues1.PixelsPerInchX = targetPrinter.PixelsPerInchX();
      inputValues1.PixelsPerInchY = targetPrinter.PixelsPerInchY();
      }

   public virtual void LoadInputValues(ref TInputValues inputValues)
      {
      // The overlap values always come from system preferences, whichever branch fills the rest.
      inputValues.OverlapHorizontal = DelphiServiceConcentrator.Instance.PrinterSystemPreferences().PrintOverlapHorizontal();
      inputValues.OverlapVertical = DelphiServiceConcentrator.Instance.PrinterSystemPreferences().PrintOverlapVertical();
      inputValues.FramesPerSecond = 0;

      IWSM_EnhancedPrinterInfo targetPrinter = this.GetTargetPrinter();
      // The helper exists only when there is a printer. Its handle is created before it is tested,
      // so printer values are used only when that allocation succeeded.
      ICanvasHelper canvasHelper = targetPrinter != null ? DelphiServiceConcentrator.Instance.DelphiObjectFactory().CreateCanvasHelper(targetPrinter.Canvas()) : null;
      if (targetPrinter != null)
         canvasHelper.CreateHandle();
      if (targetPrinter != null && canvasHelper.HandleAllocated())
         {
         LoadPrinterInputValues(ref inputValues, targetPrinter);
         }
      else
         {
         LoadDefaultInputValues(ref inputValues);
         }
      }

   public virtual string OutputFileExtension()
      {
      return string.Empty;
      }

   public virtual string OutputPath(Connective aOutputConfiguration)
      {
      // The path depends on the group's current configuration name, target prefix and start time
      // stamp, plus the given configuration, which may be null.
      return this.Settings.GetOutputPath(((OutputGroup)this.OutputGroup).CurrentConfigurationName, ((OutputGroup)this.OutputGroup).TargetPrefix, ((OutputGroup)this.OutputGroup).TimeStampAtStart, aOutputConfiguration, this.OutputGroup);
      }

   public void BeginRunCategories()
      {
      this.Settings.BeginRunCategories();
      }

   public void EndRunCategories()
      {
      this.Settings.EndRunCategories();
      }

   /// <summary>
   /// False when no settings object exists.
   /// </summary>
   public bool ReleaseManaged()
      {
      return this.Settings != null && this.Settings.ReleaseManaged;
      }
   }
