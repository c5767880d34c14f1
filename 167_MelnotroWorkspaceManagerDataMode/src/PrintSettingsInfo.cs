/*
 * Adapts one OutputConfiguration to the RT_Outputs.IPrintSettings interface and keeps no state
 * besides that reference. Getters read through to the configuration, its PageOptions, or the
 * PrinterOptions of its OutputGroup. Setters fetch an options record, change one field and write
 * the whole record back with SetOptions. Printer queries fall back to the default printer from
 * DelphiServiceConcentrator when the group has no target printer. Generation and printing calls
 * are forwarded to the configuration and group, and Print picks the current page, all pages or a
 * range according to the stored print range.
 */
using System;

using Melnotro.WorkspaceManager.Core;


namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Used to adapt OutputConfiguration to RT_Outputs.IPrintSettings
    /// for maintaining old API only needed in WorkspaceManager.Core
    /// </summary>
    internal partial class PrintSettingsInfo : RT_Outputs.IPrintSettings
    {
        /// <summary>
        /// Every member dereferences this reference, so a null configuration fails with
        /// NullReferenceException on first use, not here.
        /// </summary>
        public PrintSettingsInfo( OutputConfiguration aConfiguration )
        {
            fOutputConfiguration = aConfiguration;
        }
        #region IPrintSettings impl
        public WS_Interfaces.IWSM_PageOptions PageOptions
        {
            get
            {
                // Page options belong to the configuration itself.
                return fOutputConfiguration.PageOptions;
            }
        }
        public WS_Interfaces.IWSM_PrinterOptions PrinterOptions
        {
            get
            {
                // Printer options are taken from the configuration's OutputGroup, not from the
                // configuration.
                return fOutputConfiguration.OutputGroup.PrinterOptions;
            }
        }
        /// <summary>
        /// Appends without checking for an existing name, so adding the same name twice yields two
        /// entries.
        /// </summary>
        public void AddParameter( string argName, string argValue )
        {
            Parameter lParameter = new Parameter( null );
            lParameter.Name = argName;
            lParameter.Value = argValue;
            fOutputConfiguration.Parameters.Add( lParameter );
        }
        public void ApplyPrinterSettings( RT_Outputs.IEnhancedPrinterInfo argValue )
        {
            // An argument that does not implement IWSM_EnhancedPrinterInfo is silently ignored.
            // Otherwise the printer's state is written into both option sets.
            WS_Interfaces.IWSM_EnhancedPrinterInfo lPrinterInfo = argValue as WS_Interfaces.IWSM_EnhancedPrinterInfo;
            if( lPrinterInfo != null )
            {
                lPrinterInfo.GetState_ToPageOptions( PageOptions );
                lPrinterInfo.GetState_ToPrinterOptions( PrinterOptions );
            }
        }
        /// <summary>
        /// Passes false as the second argument and reports only whether generation may run
        /// asynchronously.
        /// </summary>
        public bool BeginGeneration()
        {
            bool lCanGenerateAsynchronously;
            fOutputConfiguration.BeginOutputGeneration( out lCanGenerateAsynchronously, false );
            return lCanGenerateAsynchronously;
        }
        public void BeginPrinting()
        {
            fOutputConfiguration.OutputGroup.BeginPrinting();
        }
        public void ClearParameters()
        {
            fOutputConfiguration.Parameters.Clear();
        }
        public void EndGeneration( string argValue, bool argLocalyLoaded )
        {
            // Generation is finished before DocumentPath is replaced, so the new path is set only
            // after FinishOutputGeneration returns.
            fOutputConfiguration.FinishOutputGeneration( argLocalyLoaded, true );
            fOutputConfiguration.DocumentPath = argValue;
        }
        public void EndPrinting()
        {
            fOutputConfiguration.OutputGroup.EndPrinting();
        }
        public void GenerateMetapages()
        {
            // Generates meta pages with no argument object and default flags.
            fOutputConfiguration.Generate_MetaPages( null, default( WS_BasicDeclarations.TOutputFlags ), false );
        }
        public bool GetState_CenterHorizontal()
        {
            return PageOptions.GetOptions().CenterHorizontal;
        }
        public bool GetState_CenterVertical()
        {
            return PageOptions.GetOptions().CenterVertical;
        }
        public int GetState_CopiesCount()
        {
            return PrinterOptions.GetOptions().Copies;
        }
        /// <summary>
        /// Uses the group's target printer, or the default printer if none is set. A paper kind
        /// matches only when its index, its unknown-index flag and its name all agree with the page
        /// options. Returns null when there is no printer or no paper kind matches.
        /// </summary>
        public RT_Outputs.IPrinterPaperKindInfo GetState_CurrentPaper()
        {
            RT_Outputs.IEnhancedPrinterInfo lPrinter;
            if( fOutputConfiguration.OutputGroup.TargetPrinter != null )
                lPrinter = fOutputConfiguration.OutputGroup.TargetPrinter;
            else
                lPrinter = DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();

            if( lPrinter != null )
            {
                for( int i = 0; i < lPrinter.GetState_PaperKindCount(); ++i )
                {
                    RT_Outputs.IPrinterPaperKindInfo lPaperKind = lPrinter.GetState_PaperKind( i );
                    if( lPaperKind != null )
                    {
                        if( (lPaperKind.GetState_PaperIndex() == PageOptions.GetOptions().PaperIndex ) &&
                            ( lPaperKind.GetState_PaperIndexUnknown() == PageOptions.GetOptions().PaperIndexUnknown ) &&
                            DXP.StringUtils.SameText(PageOptions.GetOptions().PaperKind, lPaperKind.GetState_Name()) )
                        {
                            return lPaperKind;
                        }
                    }
                }
            }

            return null;
        }
        public int GetState_EndRange()
        {
            return PrinterOptions.GetOptions().PrintRangeLast;
        }
        public int GetState_HorizontalOffset()
        {
            return PageOptions.GetOptions().LeftOffset;
        }
        public IntPtr GetState_Metafile( int argValue )
        {
            // Out-of-range indexes, including negative ones, yield IntPtr.Zero instead of
            // throwing.
            if( ( argValue >= 0 ) && ( fOutputConfiguration.PageCount() > argValue ) )
            {
                return fOutputConfiguration.GetPage( argValue ).Metafile.GetHandle();
            }
            else
                return IntPtr.Zero;
        }
        public int GetState_MetafilesCount()
        {
            return fOutputConfiguration.PageCount();
        }
        public string GetState_MetafileUniqueKey( int argValue )
        {
            // Out-of-range indexes return an empty key instead of throwing.
            if ((argValue >= 0) && (fOutputConfiguration.PageCount() > argValue))
            {
                return fOutputConfiguration.GetPage(argValue).UniqueKey;
            }
            else
                return string.Empty;
        }
        public int GetState_Orientation()
        {
            return PageOptions.GetOptions().Orientation;
        }
        public RT_Outputs.IOutputGenerator GetState_OutputGenerator()
        {
            return fOutputConfiguration.GetCurrentOutputGenerator();
        }
        public string GetState_Parameter( int argIndex )
        {
            // Formats the entry as name=value. Example: Name "Copies" with Value "2" gives
            // "Copies=2". Out-of-range indexes give an empty string.
            if( ( argIndex >= 0 ) && ( fOutputConfiguration.Parameters.Count > argIndex ) )
            {
                // The cast assumes the collection holds Parameter objects, as AddParameter adds.
                Parameter lParameter = (Parameter)fOutputConfiguration.Parameters[argIndex];
                return lParameter.Name + "=" + lParameter.Value;
            }
            else
                return string.Empty;
        }
        public int GetState_ParametersCount()
        {
            return fOutputConfiguration.Parameters.Count;
        }
        public RT_Outputs.IEnhancedPrinterInfo GetState_Printer( int argIndex )
        {
            // Returns null both for an out-of-range index and when the printer set yields no
            // printer.
            if( ( argIndex >= 0 ) && ( DelphiServiceConcentrator.Instance.PrinterSet().PrinterCount() > argIndex ) )
            {
                WS_Interfaces.IWSM_EnhancedPrinterInfo lPrinterInfo = DelphiServiceConcentrator.Instance.PrinterSet().GetInstalledPrinter( argIndex );
                if( lPrinterInfo != null )
                    return lPrinterInfo;
            }
            return null;
        }
        public int GetState_PrintersCount()
        {
            return DelphiServiceConcentrator.Instance.PrinterSet().PrinterCount();
        }
        public RT_Outputs.TPrintKind GetState_PrintKind()
        {
            return PageOptions.GetOptions().PrintKind;
        }
        public RT_Outputs.TPrintRange GetState_PrintRange()
        {
            return PrinterOptions.GetOptions().PrintRange;
        }
        public double GetState_Scale()
        {
            return PageOptions.GetOptions().PrintScale;
        }
        public RT_Outputs.TPrintScaleMode GetState_ScaleMode()
        {
            return PageOptions.GetOptions().PrintScaleMode;
        }
        public string GetState_Source()
        {
            return fOutputConfiguration.DocumentPath;
        }
        public int GetState_StartRange()
        {
            return PrinterOptions.GetOptions().PrintRangeFirst;
        }
        public RT_Outputs.IEnhancedPrinterInfo GetState_TargetPrinter()
        {
            // Falls back to the default printer, so the result is null only when neither is
            // available.
            WS_Interfaces.IWSM_EnhancedPrinterInfo lTargetPrinter = fOutputConfiguration.OutputGroup.TargetPrinter;
            if( lTargetPrinter == null )
                lTargetPrinter = DelphiServiceConcentrator.Instance.PrinterSet().DefaultPrinter();

            return lTargetPrinter;
        }
        public int GetState_VerticalOffset()
        {
            return PageOptions.GetOptions().BottomOffset;
        }
        public double GetState_XCorrection()
        {
            return PageOptions.GetOptions().XCorrection;
        }
        public double GetState_YCorrection()
        {
            return PageOptions.GetOptions().YCorrection;
        }
        public void Print()
        {
            OutputGroup lOutputGroup = fOutputConfiguration.OutputGroup;
            RT_Outputs.TPrintRange lPrintRange = lOutputGroup.PrinterOptions.GetOptions().PrintRange;
            // For the current page, PrintRangeFirst is passed as is. For a range, both bounds are
            // lowered by one, so 2..4 becomes SendToPrinter_MetaPagesRange(1, 3). Any other print
            // range value prints nothing.
            if( lPrintRange == RT_Outputs.TPrintRange.ePrintCurrent )
            {
                fOutputConfiguration.SendToPrinter_MetaPage( lOutputGroup.PrinterOptions.GetOptions().PrintRangeFirst );
            }
            else if( lPrintRange == RT_Outputs.TPrintRange.ePrintRangeAll )
            {
                fOutputConfiguration.SendToPrinter_MetaPages();
            }
            else if( lPrintRange == RT_Outputs.TPrintRange.ePrintRange )
            {
                fOutputConfiguration.SendToPrinter_MetaPagesRange( lOutputGroup.PrinterOptions.GetOptions().PrintRangeFirst - 1, lOutputGroup.PrinterOptions.GetOptions().PrintRangeLast - 1 );
            }
        }
        public void PrintToFile()
        {
            // Writes the meta pages to a file instead of sending them to a printer.
            fOutputConfiguration.Save_MetaPages();
        }
        public void SaveGeneratorSettings()
        {
            // Imports settings from the configuration's current generator.
            fOutputConfiguration.Import_FromExternalView( fOutputConfiguration.FCurrentOutputGenerator );
        }
        public void SendMetaPageToClipboard( int argValue )
        {
            fOutputConfiguration.SendToClipboard_MetaPage( argValue );
        }
        public void SetState_CopiesCount( int argValue )
        {
            // The edited record takes effect only when it is passed back through SetOptions. The
            // same read-modify-write pattern is used by every setter below.
            RT_Outputs.TPrinterOptionsRecord lPrinterOptions = PrinterOptions.GetOptions();
            lPrinterOptions.Copies = argValue;
            PrinterOptions.SetOptions( lPrinterOptions );
        }
        public void SetState_EndRange( int argValue )
        {
            RT_Outputs.TPrinterOptionsRecord lPrinterOptions = PrinterOptions.GetOptions();
            lPrinterOptions.PrintRangeLast = argValue;
            PrinterOptions.SetOptions( lPrinterOptions );
        }
        public void SetState_HorizontalOffset( int argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.LeftOffset = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_Orientation( int argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.Orientation = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_PrintKind( RT_Outputs.TPrintKind argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.PrintKind = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_PrintRange( RT_Outputs.TPrintRange argValue )
        {
            RT_Outputs.TPrinterOptionsRecord lPrinterOptions = PrinterOptions.GetOptions();
            lPrinterOptions.PrintRange = argValue;
            PrinterOptions.SetOptions( lPrinterOptions );
        }
        public void SetState_Scale( double argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.PrintScale = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_ScaleMode( RT_Outputs.TPrintScaleMode argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.PrintScaleMode = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_StartRange( int argValue )
        {
            RT_Outputs.TPrinterOptionsRecord lPrinterOptions = PrinterOptions.GetOptions();
            lPrinterOptions.PrintRangeFirst = argValue;
            PrinterOptions.SetOptions( lPrinterOptions );
        }
        public void SetState_TargetPrinter( RT_Outputs.IEnhancedPrinterInfo argValue )
        {
            // An argument that is not an IWSM_EnhancedPrinterInfo becomes null and clears the
            // target printer, after which the getters fall back to the default printer.
            WS_Interfaces.IWSM_EnhancedPrinterInfo lPrinterInfo = argValue as WS_Interfaces.IWSM_EnhancedPrinterInfo;
            fOutputConfiguration.OutputGroup.TargetPrinter = lPrinterInfo;
        }
        public void SetState_VerticalOffset( int argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.BottomOffset = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_XCorrection( double argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.XCorrection = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        public void SetState_YCorrection( double argValue )
        {
            RT_Outputs.TPageOptionsRecord lPageOptions = PageOptions.GetOptions();
            lPageOptions.YCorrection = argValue;
            PageOptions.SetOptions( lPageOptions );
        }
        #endregion
        #region private fields
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private OutputConfiguration fOutputConfiguration;
        #endregion
    }
}
