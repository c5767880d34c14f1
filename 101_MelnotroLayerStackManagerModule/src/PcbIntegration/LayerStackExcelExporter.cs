/*
 * Writes a board stack report to an Excel workbook loaded from the "Board Stack Report.xlt" design
 * template. Export first sets the shared static startColumn from the number of layer stacks, and
 * every builder reads these static row and column fields, so that assignment must come first. Row
 * 1 is the merged title, row 2 holds the group headers, row 3 the column titles, and rows 4 onward
 * hold one layer each of the default stack. Column 1 numbers the layers, then one column per layer
 * stack holds the stack-up picture, and the visible report columns follow.
 */
using Melnotro.LayerStackManager.UI.Properties;
using Spire.Xls;
using Rt_LayerStackManager.Interfaces;
using RT_PCB;
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using RT_ClientServerInterface;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public static class LayerStackExcelExporter
    {
        /// <summary>
        /// These are fixed one-based grid positions; only startColumn is reassigned, by Export.
        /// </summary>
        static int titleRow = 1;
        static int titleColumn = 1;
        static int headerRow = 2;
        static int subHeaderRow = 3;
        static int startRow = 4;
        static int layerColumn = 1;
        static int pictureColumn = 2;
        static int startColumn = 3;

        /// <summary>
        /// Writes the Layer Stack header, then one title per visible column in row 3 from
        /// startColumn on. The column name is used when no title is set, and columns that have
        /// neither are skipped.
        /// </summary>
        private static void BuildBoardStackReportColumns(Worksheet worksheet, IBoardStackReportSettings argSettings)
        {
            BuildHeadColumn(worksheet, argSettings);
            int visColumnIndex = 0;
            for (int i = 0; i < argSettings.GetState_ColumnsCount(); ++i)
            {
                if (!argSettings.GetState_ColumnVisible(i))
                    continue;
                string title = argSettings.GetState_ColumnTitle(i);
                if (title == null)
                    title = argSettings.GetState_ColumnName(i);
                if (title == null)
                    continue;
                // Titles under four characters get four trailing spaces, so "Dk" becomes "Dk    ".
                if (title.Length < 4)
                    title += "    ";

                // visColumnIndex advances only for columns that received a title, so those titles
                // sit next to each other.
                SetCellValue(worksheet, subHeaderRow, startColumn + visColumnIndex, title);
                FormatSubColumn(worksheet, subHeaderRow, startColumn + visColumnIndex);
                visColumnIndex++;
            }
        }

        private static void FormatSubColumn(Worksheet worksheet, int subHeaderRow, int column)
        {
            var range = worksheet.Range[subHeaderRow, column];
            range.Style.Font.Size = 15;
            range.Style.Interior.Color = Color.FromArgb(255, 0, 255, 0);
            range.Style.HorizontalAlignment = HorizontalAlignType.Center;
            range.BorderAround();
        }

        private static void BuildHeadColumn(Worksheet worksheet, IBoardStackReportSettings argSettings)
        {
            SetCellValue(worksheet, headerRow, startColumn, "Layer Stack");
            FormatHeadColumn(worksheet, headerRow, startColumn, CalcLastColumn(argSettings));
            MergeCells(worksheet, headerRow, startColumn, headerRow, CalcLastColumn(argSettings));
        }

        /// <summary>
        /// With two stacks startColumn is 4, so five visible columns end at 4 + 5 - 1 = 8. With no
        /// visible columns the header still spans startColumn alone, which keeps merge ranges at
        /// least one cell wide.
        /// </summary>
        private static int CalcLastColumn(IBoardStackReportSettings argSettings)
        {
            int visibleColCount = CalcVisibleColCount(argSettings);
            if (visibleColCount == 0)
                return startColumn;

            return startColumn + visibleColCount - 1;
        }

        private static int CalcVisibleColCount(IBoardStackReportSettings argSettings)
        {
            int visibleColCount = 0;
            for (int i = 0; i < argSettings.GetState_ColumnsCount(); ++i)
            {
                if (argSettings.GetState_ColumnVisible(i))
                    ++visibleColCount;
            }

            return visibleColCount;
        }

        /// <summary>
        /// The headerRow and startColumn parameters shadow the static fields of the same name, so
        /// the values passed in decide the range.
        /// </summary>
        private static void FormatHeadColumn(Worksheet worksheet, int headerRow, int startColumn, int endColumn)
        {
            var range = worksheet.Range[headerRow, startColumn, headerRow, endColumn];
            range.Style.Font.Size = 20;
            range.Style.Font.IsBold = true;
            range.Style.Interior.Color = Color.FromArgb(255, 200, 160, 35);
            range.Style.HorizontalAlignment = HorizontalAlignType.Center;
            range.BorderAround(LineStyleType.Thick);
        }

        /// <summary>
        /// Null values are ignored, leaving whatever the template holds in that cell.
        /// </summary>
        private static void SetCellValue(Worksheet worksheet, int row, int column, string value)
        {
            if (value != null)
                worksheet.SetValue(row, column, value);
        }

        private static void MergeCells(Worksheet worksheet, int row1, int col1,
            int row2, int col2)
        {
            worksheet.Range[row1, col1, row2, col2].Merge();
        }

        /// <summary>
        /// Without a client API this returns an empty string, and Path.Combine then leaves the
        /// template name as a path relative to the current directory.
        /// </summary>
        public static string GetSpecialFolder_Templates()
        {
            IClientAPI_Interface api = DXP.GlobalVars.Client.GetClientAPI();
            if (api is null)
                return string.Empty;
            
            return api.SpecialFolder_DesignTemplates();
        }
        
        public static void Export(string path, ILayerStackProvider stack,
            IBoardStackReportSettings argSettings)
        {
            // The layout is the layer index column, then one column per layer stack, then the
            // report columns: two stacks give 1 + 2 + 1 = 4.
            startColumn =  layerColumn + stack.GetLayerStacksCount() + 1;

            var workbook = new Workbook();
            
            string templatePath = Path.Combine(GetSpecialFolder_Templates(),"Board Stack Report.xlt");

            workbook.LoadTemplateFromFile(templatePath);
            Worksheet worksheet = workbook.Worksheets[0];

            worksheet.Activate();

            BuildReportTitle(worksheet, argSettings);
            BuildBoardStackReportColumns(worksheet, argSettings);

            // Only the default stack supplies the data rows; the other stacks appear only in the
            // picture and height cells.
            int layersCount = stack.GetDefaultStack().GetLayersCount();
            int row = startRow;
            for (int i = 0; i < layersCount; ++i)
            {
                var layer = stack.GetDefaultStack().GetLayerInfo(i);
                BuildLayerRowData(worksheet, layer, row, argSettings);
                ++row;
            }

            BuildPictureColumn(worksheet, null, row - startRow, stack, argSettings);
                        
            try
            {
                // When long paths are supported, the workbook is saved to a temporary file and
                // copied over the target; otherwise it is saved straight to path.
                var longPathsSupported = DXP.Utils.IsLongPathsSupported();
                // Path.GetTempFileName creates an empty file, so the existence check below removes
                // it, or any earlier file at path, before saving.
                string tempPath = longPathsSupported ? Path.GetTempFileName() : path;   
                //Workaround for long paths. Its no way we can set path with 
                //more 256 symbols how manually set enabled in machine`s registry LongPathsEnabled option.
                if (File.Exists(tempPath))
                    File.Delete(tempPath);
                
                workbook.SaveToFile(tempPath, ExcelVersion.Version2013);
                
                if (longPathsSupported)
                {
                    File.Copy(tempPath, path,  true);
                    File.Delete(tempPath);
                }
            }
            catch (Exception ex)
            {
                // Any failure in saving or copying is logged when logging is on and reported in an
                // error dialog that names the path; Export then returns normally.
                if (Controls.Wpf.Reporting.UILogger.Logger.IsEnabled)
                    Controls.Wpf.Reporting.UILogger.Logger.CommandError("LayerStackExcelExporter.Export", path, "", ex.ToString());

                Controls.Wpf.Dialogs.MessageBox.Show(Resources.LayerStackExcelExporter_Export_Error,
                    Resources.LayerStackExcelExporter_Export_Can_t_create_file__ + path, MessageBoxImage.Error);
            }
        }
        
        /// <summary>
        /// Only merges the title row across every column up to the last report column; no title
        /// text is written here.
        /// </summary>
        private static void BuildReportTitle(Worksheet newSheet,
            IBoardStackReportSettings argSettings)
        {
            MergeCells(newSheet, titleRow, titleColumn, titleRow,
                CalcLastColumn(argSettings));
        }

        /// <summary>
        /// Fills the stack-up area. It writes headers over columns 1 to startColumn - 1, then one
        /// named column per stack with that stack's total height in the row under the last layer.
        /// It gives all stack columns equal widths, then adds a merged block over the layer rows
        /// that holds an image of the stack.
        /// </summary>
        private static void BuildPictureColumn(Worksheet newSheet, string pictureFile,
            int layerCount, ILayerStackProvider stack, IBoardStackReportSettings argSettings)
        {
            // With four layers the rows are 4 to 7, so lastRow is 7 and the height text goes to
            // row 8.
            int lastRow = layerCount + startRow - 1;
            
             SetCellValue(newSheet, headerRow, layerColumn, "Stack Up");
            FormatHeadColumn(newSheet, headerRow, layerColumn,  startColumn - 1);
            MergeCells(newSheet, headerRow, layerColumn, headerRow, startColumn - 1);
            SetCellValue(newSheet, subHeaderRow, layerColumn, "Layer");
            FormatSubColumn(newSheet, subHeaderRow, layerColumn);
            
            int layerStacksCount = stack.GetLayerStacksCount();
            for (int sheetIdx = 0; sheetIdx < layerStacksCount; ++sheetIdx)
            {
                SetCellValue(newSheet, subHeaderRow, pictureColumn + sheetIdx, stack.GetLayerStackInfo(sheetIdx).GetState_Name());
                FormatSubColumn(newSheet, subHeaderRow, pictureColumn + sheetIdx);
                int layerHeight = 0;
                var layerStackInfo = stack.GetLayerStackInfo(sheetIdx);
                int layersCount = layerStackInfo.GetLayersCount();
                for (int layerIdx = 0; layerIdx < layersCount; ++layerIdx)
                {
                    var layerInfo = layerStackInfo.GetLayerInfo(layerIdx);
                    // Disabled layers add nothing to the stack's height.
                    if (!layerInfo.GetState_Enabled())
                        continue;
                    layerHeight += layerInfo.GetState_Thickness();
                }

                SetCellValue(newSheet, lastRow + 1, pictureColumn + sheetIdx, "Height : " +
                                                                          ConvertThicknessToStr(layerHeight, argSettings));
                SetCellAlign(newSheet, lastRow + 1, pictureColumn + sheetIdx, HorizontalAlignType.Right);
            }
            
            // Columns are auto-fitted first, then every stack column is set to the widest of them,
            // truncated to whole units.
            newSheet.AllocatedRange.AutoFitColumns();
            int maxWidth = 0;
            for (int sheetIdx = 0; sheetIdx < layerStacksCount; ++sheetIdx)
            {
                int width = GetColumnWidth(newSheet, subHeaderRow, pictureColumn + sheetIdx);
                if (width > maxWidth)
                    maxWidth = width;
            }

            for (int sheetIdx = 0; sheetIdx < layerStacksCount; ++sheetIdx)
                SetColumnWidth(newSheet, subHeaderRow, pictureColumn + sheetIdx, maxWidth);

            newSheet.AllocatedRange.AutoFitRows();
            // With no layer rows there is no block to merge and no image is made.
            if (pictureColumn > 0 && layerCount > 0)
            {
                // firstRow holds the last layer row, the same value as lastRow, and firstCol holds
                // the last stack column.
                int firstRow = layerCount + startRow - 1;
                int firstCol = startColumn - 1;
                var range = newSheet.Range[startRow, pictureColumn, firstRow, firstCol];
               

                MergeCells(newSheet, startRow, pictureColumn, layerCount + startRow - 1, startColumn - 1);
                
                string pictureFile2 = Path.GetTempFileName();
                
                // The image is requested 800 wide into a fresh temporary file and is inserted only
                // if that file exists afterwards.
                stack.ExportLayerStackToImage(800, pictureFile2, argSettings);
                
                if (File.Exists(pictureFile2))
                {
                    var picture = newSheet.Pictures.Add(startRow, pictureColumn, pictureFile2);
                    // The picture is anchored at the block's top-left, and its right and bottom
                    // anchors are one past the block's last column and row, with all offsets zero.
                    picture.RightColumn = firstCol + 1;
                    picture.RightColumnOffset = 0;
                    picture.BottomRowOffset = 0;
                    picture.LeftColumnOffset = 0;
                    picture.TopRowOffset = 0;
                    picture.BottomRow = firstRow + 1;
                }
            }
        }

        /// <summary>
        /// Widens the int to the nullable decimal the converter takes and applies the units chosen
        /// in the report settings.
        /// </summary>
        private static string ConvertThicknessToStr(int layerHeight, IBoardStackReportSettings argSettings)
        {
            return Converter.ConvertThicknessToStr(layerHeight, argSettings.GetState_Units());
        }

        /// <summary>
        /// Writes one layer row: its 1-based index in column 1, then one cell per visible report
        /// column in settings order.
        /// </summary>
        private static void BuildLayerRowData(Worksheet newSheet,
            ILayerInfo layer, int row, IBoardStackReportSettings argSettings)
        {
            SetCellAlign(newSheet, row, layerColumn, HorizontalAlignType.Center);
            SetCellValue(newSheet, row, layerColumn, (row - startRow + 1).ToString());
            
            int column = startColumn;
            // Custom property values are re-expressed in metric when the report uses millimetres
            // and in imperial otherwise.
            var dimPrefs = Melnotro.Data.Dimensional.DimPreferences.CreateAsIsUnitPreferences();
            dimPrefs.System = (argSettings.GetState_Units()==TUnit.eUnit_MM) ? Melnotro.Data.Dimensional.UnitSystem.Metric : Melnotro.Data.Dimensional.UnitSystem.Imperial;
            for (int i = 0; i < argSettings.GetState_ColumnsCount(); ++i)
            {
                if (!argSettings.GetState_ColumnVisible(i))
                    continue;
                string columnName = argSettings.GetState_ColumnName(i);
                // Name, Material, Thickness and Constant are read directly; any other column name
                // is treated as a custom property of the layer.
                switch (columnName)
                {
                    case "Name":
                        SetCellValue(newSheet, row, column, layer.GetState_Name());
                        break;
                    case "Material":
                        SetCellValue(newSheet, row, column, layer.GetState_Material());
                        break;
                    case "Thickness":
                        SetCellAlign(newSheet, row, column, HorizontalAlignType.Right);
                        SetCellValue(newSheet, row, column,
                            ConvertThicknessToStr(layer.GetState_Thickness(), argSettings));
                        break;
                    case "Constant":
                        SetCellValue(newSheet, row, column, layer.GetState_DielectricConstant());
                        break;
                    default:
                        string layerCustomProp = layer.GetState_CustomProperty(columnName);
                        Melnotro.Data.Dimensional.DimValue dimValue; string error;
                        // A value that parses as a dimensional quantity is rewritten with
                        // invariant number formatting in the chosen unit system; a value that does
                        // not parse is written as it stands.
                        if (Melnotro.Data.Dimensional.DimValue.TryParse(layerCustomProp, out dimValue, out error))
                            layerCustomProp =
                                dimValue.ToString(
                                    System.Globalization.CultureInfo.InvariantCulture.NumberFormat, dimPrefs);
                            
                        SetCellValue(newSheet, row, column, layerCustomProp);
                        break;
                }
                // The column advances for every visible column, even when nothing was written.
                ++column;
            }
        }

        private static void SetCellAlign(Worksheet worksheet, int row, int column,
            HorizontalAlignType horizontalAlign)
        {
            worksheet.Range[row, column].Style.HorizontalAlignment = horizontalAlign;
        }

        private static int GetColumnWidth(Worksheet worksheet, int row, int column)
        {
            return (int) worksheet.Range[row, column].ColumnWidth;
        }

        /// <summary>
        /// The row only picks a cell; the width applies to that cell's whole column.
        /// </summary>
        private static void SetColumnWidth(Worksheet worksheet, int row, int column, int width)
        {
            worksheet.Range[row, column].ColumnWidth = width;
        }
    }
}
