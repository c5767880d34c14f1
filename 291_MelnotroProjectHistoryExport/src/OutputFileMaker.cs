/*
 * Produces the output file for a generator without a printer. It creates a temporary reference
 * device context and builds InputValues for a 300 DPI full page with no margins from the
 * generator's default page options. It asks the generator to generate its page set, then saves the
 * generated pages through the host utilities. Notifications bracket the whole operation, the
 * device context is always released, and any exception is reported as a false result.
 */
using System;
using EDP;
using DXP;

namespace Melnotro.ProjectHistory.Export
{
    public class OutputFileMaker
    {
        private const int DefaultDPI = 300;

        public OutputFileMaker(IOutputGenerator outputGenerator)
        {
            OutputGenerator = outputGenerator;
        }

        public bool Generate()
        {
            string filename = OutputGenerator.GetExplicitTargetFileName();
            OutputGenerator.Notify_BeginGeneratingOutputFile(filename);
            try
            {
                // A zero handle means no reference device could be created, so nothing is
                // generated.
                IntPtr compatibleDC = WindowsAPI.CreateCompatibleDC(IntPtr.Zero);
                if (compatibleDC == IntPtr.Zero)
                {
                    return false;
                }
                try
                {
                    IPageOptionsRecord defaultPageOptions = new PageOptionsRecord();
                    OutputGenerator.SetPageOptionsToDefault(ref defaultPageOptions);
                    InputValues inputValues = InitializeInputValues(defaultPageOptions, compatibleDC, DefaultDPI);
                    OutputGenerator.GeneratePageSet(inputValues, defaultPageOptions, null, 0u, null);
                    // Saving happens inside the inner try, so the device context stays alive until
                    // the pages are written; missing generator utilities yield false.
                    return EDP.Utils.GetGeneratorUtils()?.SaveGeneratedPages(OutputGenerator) ?? false;
                }
                finally
                {
                    // Released after saving whether it succeeded or threw.
                    WindowsAPI.DeleteDC(compatibleDC);
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                OutputGenerator.Notify_FinishGeneratingOutputFile(filename);
            }
        }

        public void GetOutputFileNames(IStrings filenames)
        {
        }

        private InputValues InitializeInputValues(IPageOptionsRecord pageOptions, IntPtr referenceDC, int dpi)
        {
            // Orientation value 2 swaps length and width so the page dimensions follow the chosen
            // orientation.
            int paperHeight = pageOptions.GetOrientation() == 2 ? pageOptions.GetPaperWidth() : pageOptions.GetPaperLength();
            int paperWidth = pageOptions.GetOrientation() == 2 ? pageOptions.GetPaperLength() : pageOptions.GetPaperWidth();
            // Integer division by 10 happens first, then the value is divided by 25.4 in effect.
            // For example 2970 becomes 297, then about 11.69, which gives about 3508 pixels at 300
            // DPI and 11693 mils.
            double heightInches = paperHeight / 10 / 0.0254 / 1000.0;
            double widthInches = paperWidth / 10 / 0.0254 / 1000.0;
            int pixelHeight = Convert.ToInt32(Math.Round(heightInches * dpi));
            int pixelWidth = Convert.ToInt32(Math.Round(widthInches * dpi));
            int milsHeight = Convert.ToInt32(Math.Round(heightInches * 1000.0));
            int milsWidth = Convert.ToInt32(Math.Round(widthInches * 1000.0));
            // The printable area equals the full page, and margins and overlap are zero.
            return new InputValues
            {
                ReferenceDC = (uint)referenceDC,
                PixelsPerInchX = dpi,
                PixelsPerInchY = dpi,
                PixelPageHeight = pixelHeight,
                PixelPageWidth = pixelWidth,
                MilsPageHeight = milsHeight,
                MilsPageWidth = milsWidth,
                PixelPrintingHeight = pixelHeight,
                PixelPrintingWidth = pixelWidth,
                MilsPrintingHeight = milsHeight,
                MilsPrintingWidth = milsWidth,
                OverlapHorizontal = 0,
                OverlapVertical = 0,
                PixelMarginLeft = 0,
                PixelMarginBottom = 0,
                MilsMarginLeft = 0,
                MilsMarginBottom = 0,
                VectorDevice = true,
                FitPrintSizeToDoc = false,
                FramesPerSecond = 0.0
            };
        }

        private IOutputGenerator OutputGenerator { get; }

        public void PredictOutputFilenames(IStrings filenames)
        {
        }
    }
}
