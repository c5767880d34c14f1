/*
 * Builds a report as an in-memory XML tree rooted at a "report" element, then writes it out as raw
 * XML or through an XSLT stylesheet. A single cursor node decides where each new element goes:
 * AddNode appends under it, PushNode appends and moves down into the new element, and PopNode
 * moves back up. Start and End calls must nest, since each End method checks the cursor's element
 * name and throws EGeneralReportException on a mismatch. A report is expected to run constructor,
 * StartReport, sections and tables, EndReport, then WriteToFile, which picks an output folder and
 * name and can open the result.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

#pragma warning disable CS0436

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BaseReport : AbstractObject
    {
        /// <summary>
        /// CXMLExtension is forced onto raw XML output, CHTMLExtension is used when the stylesheet
        /// declares no file_extension parameter, and the default stylesheet name is joined to the
        /// design templates folder.
        /// </summary>
        public const   string CXMLExtension            = ".xml",
                              CHTMLExtension           = ".html",
                              CDefaultXSLTFilenameForHTML = "report_html_default.xsl";


        /// <summary>
        /// Holds the whole report; every element is created through this document so it can be
        /// appended into its tree.
        /// </summary>
        private XmlDocument  fXMLDocument;
        /// <summary>
        /// Cursor for the tree, where new elements are appended as children; it starts at the root
        /// and moves only through PushNode and PopNode.
        /// </summary>
        private XmlNode      fCurrentNode;
        /// <summary>
        /// Set by StartReport and read by EndReport to compute the elapsed time, so StartReport has
        /// to run first.
        /// </summary>
        private DateTime     fStartTime;

        /// <summary>
        /// Empty by default, and StartReport writes a filename element only when this is non-empty.
        /// </summary>
        public String Filename { get; }

        /// <summary>
        /// The root must exist and be current before the AddNode calls, because AddNode appends to
        /// the cursor; title and resource_path therefore become the root's first two children.
        /// </summary>
        public BaseReport(string title, string filename = "")
            : base(null)
        {
            this.Filename = filename;
            this.fXMLDocument = new XmlDocument();
            this.fXMLDocument.AppendChild(this.fXMLDocument.CreateElement("report"));

            this.CurrentNode = this.fXMLDocument.DocumentElement;

            AddNode("title", title);
            AddNode("resource_path", DXP.GlobalVars.ClientAPI.SpecialFolder_DesignTemplates());
        }

        public XmlNode CurrentNode
        {
            get => GetCurrentNode();
            set => fCurrentNode = value;
        }

        protected XmlNode GetCurrentNode() => this.fCurrentNode;

        #region Report body
        public virtual void StartReport()
        {
            fStartTime = DateTime.Now;
            AddNode("date", fStartTime.ToShortDateString());
            AddNode("time", fStartTime.ToLongTimeString());           

            // The property pattern is false for both null and an empty string, so neither one
            // produces a filename element.
            if (this.Filename is { Length: > 0 })
            {
                PushNode("filename");

                // With the HideDocumentPath feature on, only the file-name part is shown as link
                // text, for example "C:\Designs\Board.PcbDoc" displays as "Board.PcbDoc", while
                // the filename attribute still keeps the full path.
                if (DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("HideDocumentPath", false))
                    WriteJumpToDXPDocument(Path.GetFileName(Filename), Filename);
                else
                    WriteJumpToDXPDocument(Filename, Filename);

                PopNode();
            }
        }


        public virtual void EndReport()
        {
            // Requires the cursor back at the root, which holds only when every PushNode since
            // construction has been matched by a PopNode.
            if (!string.Equals(this.CurrentNode.Name, "report"))
                throw new EGeneralReportException("Improperly placed EndReport");

            var totalTime = DateTime.Now - fStartTime;
            
            AddNode("elapsed_time", DXP.RtUtils.TimeString_Elapsed(totalTime));
        }


        public void StartSection(string sectionName)
        {
            // Sections may start only at the root, so they cannot nest, and the section stays
            // current until EndSection.
            if (!string.Equals(this.CurrentNode.Name, "report"))
                throw new EGeneralReportException("Improperly placed StartSection");
            PushNode("section");
            AddNode("title", sectionName);
        }


        public void EndSection()
        {
            if (!string.Equals(this.CurrentNode.Name, "section"))
                throw new EGeneralReportException("Improperly placed EndSection");
            PopNode();
        }


        /// <summary>
        /// Leaves the table element current after closing the columns block, so rows written next
        /// land inside the table, and the caller must finish with EndTable; each heading becomes a
        /// column element holding one text element.
        /// </summary>
        public void StartTable(string title, string[] columnHeadings, RT_Report.TTableOptions tableOptions)
        {
            DoStartTable(title, tableOptions);
            // With UseColumnHeaders the columns element gets use="title".
            this.StartColumns(tableOptions.ContainsValue(RT_Report.TTableOption.UseColumnHeaders));

            for (var i = 0; i < columnHeadings.Length; i++)
            {
                this.StartColumnHeader(RT_Report.TColumnDataType.ctNone);
                this.WriteText(columnHeadings[i]);
                this.EndColumnHeader();
            }
            this.EndColumns();
        }


        /// <summary>
        /// Pushes the table element, records the suppress-title and numeric-totals options as
        /// attributes, and adds the title as the table's first child.
        /// </summary>
        protected void DoStartTable(string title, RT_Report.TTableOptions tableOptions)
        {
            XmlElement tableNode = this.PushNode("table") as XmlElement;

            if (tableOptions.ContainsValue(RT_Report.TTableOption.ctSuppressTitle))
                tableNode.SetAttribute("suppress_title", "true");

            if (tableOptions.ContainsValue(RT_Report.TTableOption.ctWriteNumericTotals))
                tableNode.SetAttribute("numeric_totals", "true");

            AddNode("title", title);
        }


        public void EndTable()
        {
            // Returns 0 for any node not named "tr", otherwise counts only its direct "td" and
            // "th" children.
            static int CountRowCells(XmlNode rowNode)
            {
                if (!string.Equals(rowNode.Name, "tr")) return 0;
                var cells = 0;
                for (var j = 0; j < rowNode.ChildNodes.Count; ++j)
                {
                    XmlNode cellNode = rowNode.ChildNodes[j];
                    if (string.Equals(cellNode.Name, "td") ||
                        string.Equals(cellNode.Name, "th"))
                        ++cells;
                }
                return cells;
            }


            // A row holding exactly one cell that is a header spans the whole width instead of
            // being padded; for width 4 it gets colspan="4". Any other row gets empty "td"
            // elements appended up to the width, so a 2-cell row at width 4 gains 2.
            void PadRowCells(XmlNode rowNode, int width)
            {
                if (!string.Equals(rowNode.Name, "tr")) return;

                var rowCount = CountRowCells(rowNode);
                XmlNodeList headerCells = (rowNode as XmlElement)!.GetElementsByTagName("th");

                if(rowCount == 1 && width > 1 && headerCells.Count == 1)
                {
                    (headerCells[0] as XmlElement)!.SetAttribute("colspan", width.ToString()); 
                    return;
                }

                for (int j = rowCount; j < width; ++j)
                    rowNode.AppendChild(fXMLDocument.CreateElement("td"));
            }



            if (!string.Equals(this.CurrentNode.Name, "table"))
                throw new EGeneralReportException("Improperly placed EndTable");

            // The width is the largest cell count over the table's "tr" children; when no such
            // child has cells the width stays 0 and padding is skipped.
            var tableColumnCount = 0;
            for (var i = 0; i < this.CurrentNode.ChildNodes.Count; ++i)
                tableColumnCount = Math.Max(tableColumnCount, CountRowCells(this.CurrentNode.ChildNodes[i]));
            if (tableColumnCount != 0)
                for (var i = 0; i < this.CurrentNode.ChildNodes.Count; ++i)
                    PadRowCells(this.CurrentNode.ChildNodes[i], tableColumnCount);
            PopNode();
        }


        /// <summary>
        /// Returns the path that was written, or an empty string when the transformation says not
        /// to generate or the stylesheet is missing or fails to load.
        /// </summary>
        public string WriteToFile(string generatingDocumentFilename, RT_Report.IReportOutputTransformation? reportOutputTransformation = null)
        {
            var resultFileName = string.Empty;

            // Without a transformation the output sits beside the generating document with its
            // extension replaced: raw XML in test mode, otherwise HTML through the default
            // stylesheet.
            if(reportOutputTransformation is null)
            {
                if (DXP.GlobalVars.Client.InTestMode())
                    resultFileName = this.WriteAsXML(generatingDocumentFilename);
                else
                    resultFileName = WriteTransformed(generatingDocumentFilename, GetDefaultXSLTFilenameForHTML());
            }
            else
            {
                if (!reportOutputTransformation.GetGenerate())
                    return resultFileName;

                var outputDir = string.Empty;
                RT_ClientServerInterface.IDXPDocument? logicalDoc = null;

                if (DXP.GlobalVars.DXPWorkSpace is not null)
                    logicalDoc = DXP.GlobalVars.DXPWorkSpace.DM_GetDocumentFromPath(generatingDocumentFilename);

                // Folder choice: the generating file's folder when there is no logical document;
                // the project output path, created if missing, when the project folder exists;
                // otherwise the document's own folder, or the temp folder if that one is
                // read-only.
                if (logicalDoc is null || !DXP.RtUtils.IsLogicalDocument(logicalDoc))
                    outputDir = DXP.RtUtils.GetDirectoryName(generatingDocumentFilename);
                else if (logicalDoc.DM_Project() is not null
                      && Directory.Exists(DXP.RtUtils.GetDirectoryName(logicalDoc.DM_Project().DM_ProjectFullPath())))
                {
                    outputDir = logicalDoc.DM_Project().DM_GetOutputPath();
                    var outputDirExists = Directory.Exists(outputDir);
                    if (!outputDirExists)
                        Directory.CreateDirectory(outputDir);

                    // A folder that could not be created, or one that already existed but is
                    // read-only, is swapped for a temp subfolder with the same last name;
                    // "C:\Proj\Out\" is trimmed to "C:\Proj\Out" and becomes temp\Out.
                    if (!Directory.Exists(outputDir) || 
                        (outputDirExists && DXP.RtUtils.IsFolderReadOnly(outputDir, false)))
                    {
                        // redirect to temp area
                        outputDir = Path.Combine(Path.GetTempPath(), Path.GetFileName(outputDir.TrimEnd(Path.DirectorySeparatorChar)));
                        Directory.CreateDirectory(outputDir);
                    }
                }
                else
                {
                    outputDir = DXP.RtUtils.GetDirectoryName(logicalDoc.DM_FullPath());
                    if (DXP.RtUtils.IsFolderReadOnly(outputDir, false))
                        outputDir = Path.GetTempPath();
                }

                // Final fallback when none of the chosen folders exists.
                if (!Directory.Exists(outputDir))
                    outputDir = Microsoft.VisualBasic.FileIO.FileSystem.CurrentDirectory;

                string name;
                if (logicalDoc is not null && DXP.RtUtils.IsLogicalDocument(logicalDoc))
                    name = reportOutputTransformation.GetReportName() + " - " + Path.ChangeExtension(Path.GetFileName(logicalDoc.DM_FileName()), null);
                else
                    name = Path.GetFileName(generatingDocumentFilename);

                // Test mode, or a transformation with no stylesheet, writes raw XML instead of
                // transformed output.
                if (DXP.GlobalVars.Client.InTestMode() || String.IsNullOrEmpty(reportOutputTransformation.GetXSLTFilename()))
                    resultFileName = this.WriteAsXML(Path.Combine(outputDir, name));
                else
                    resultFileName = WriteTransformed(Path.Combine(outputDir, name), reportOutputTransformation.GetXSLTFilename());

                // Before opening, the result is registered as a generated document of the project
                // when one is known.
                if (reportOutputTransformation.GetShow())
                {
                    if (logicalDoc is not null && logicalDoc.DM_Project() is not null)
                        logicalDoc.DM_Project().DM_AddGeneratedDocument(resultFileName);
                    ShowReport(resultFileName);
                }
            }

            return resultFileName;
        }

        /// <summary>
        /// Appends a new element under the cursor without moving it; setting InnerText stores the
        /// text escaped as one text node.
        /// </summary>
        protected XmlNode AddNode(string nodeName, string nodeText, bool preserveLines = true)
        {
            var node = fXMLDocument.CreateElement(nodeName);
            var parentedNode = CurrentNode.AppendChild(node);
            (parentedNode as XmlElement)!.InnerText = nodeText;

            return parentedNode;
        }


        protected XmlNode AddNode(string nodeName)
        {
            var node = fXMLDocument.CreateElement(nodeName);
            return CurrentNode.AppendChild(node);
        }


        /// <summary>
        /// Appends a new element and makes it the cursor; each call must be balanced by PopNode for
        /// the End checks to pass.
        /// </summary>
        protected XmlNode PushNode(string nodeName)
        {
            var node = fXMLDocument.CreateElement(nodeName);
            CurrentNode = CurrentNode.AppendChild(node);
            return CurrentNode;
        }


        /// <summary>
        /// Popping at the root moves the cursor to the XmlDocument itself, whose name is
        /// "#document", so every later End check throws.
        /// </summary>
        protected void PopNode() => CurrentNode = CurrentNode.ParentNode;


        /// <summary>
        /// The element text is what gets displayed, and the filename attribute carries the full
        /// path to open.
        /// </summary>
        public void WriteJumpToDXPDocument(string str, string fullPathFileName)
        {            
            var node = AddNode("file", str);
            
            (node as XmlElement)!.SetAttribute("filename", fullPathFileName);
        }


        /// <summary>
        /// Pushes the columns element, which EndColumns must close.
        /// </summary>
        public void StartColumns(bool useTitle = false)
        {
            XmlNode node = PushNode("columns");
            if (useTitle) (node as XmlElement)!.SetAttribute("use", "title");
        }


        public void EndColumns()
        {
            if (!string.Equals(this.CurrentNode.Name, "columns"))
                throw new EGeneralReportException("Improperly placed EndColumns");

            PopNode();
        }


        /// <summary>
        /// A data_type attribute is added only for non-none types, so ctNumber gives
        /// data_type="number".
        /// </summary>
        public void StartColumnHeader(RT_Report.TColumnDataType columnDataType = RT_Report.TColumnDataType.ctNone)
        {
            static string ColumnDataTypeToString(RT_Report.TColumnDataType columnDataType1) 
            {
                string result = null;
                switch (columnDataType1)
                {
                    case RT_Report.TColumnDataType.ctNone:
                        result = "none";
                        break;
                    case RT_Report.TColumnDataType.ctNumber:
                        result = "number";
                        break;
                }
                return result;
            }


            XmlNode node = PushNode("column");
            if (columnDataType != RT_Report.TColumnDataType.ctNone)
                (node as XmlElement)!.SetAttribute("data_type", ColumnDataTypeToString(columnDataType));
        }


        public void EndColumnHeader()
        {
            if (!string.Equals(this.CurrentNode.Name, "column"))
                throw new EGeneralReportException("Improperly placed EndColumnHeader");
            PopNode();
        }



        /// <summary>
        /// With preserveLines set, any CR, LF or CRLF splits the text, empty pieces are dropped,
        /// and linebreak elements go between the pieces, so "a\r\n\r\nb" becomes text a, linebreak,
        /// text b; text that is empty or only line breaks yields one empty text element.
        /// </summary>
        public void WriteText(object str, bool preserveLines = false)
        {
            var text = str.ToString();

            if (!preserveLines)
            {
                DoWriteText(text);
            }
            else
            {
                var splits = text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries);
                if(splits.Length == 0)
                {
                    DoWriteText(string.Empty);
                    return;                    
                }
                DoWriteText(splits[0]);
                for(int i = 1; i < splits.Length; i++)
                {
                    WriteLineBreak();
                    DoWriteText(splits[i]);
                }
            }
        }


        protected void DoWriteText(string str)
        {
            AddNode("text", str);
        }


        /// <summary>
        /// Saves to a fresh temp file, then moves it to the output name with its extension forced
        /// to .xml and returns that final path.
        /// </summary>
        public string WriteAsXML(string outputFileName)
        {
            var tempFilename = Path.GetTempFileName();
            fXMLDocument.Save(tempFilename);

            var resultFilename = Melnotro.Dxp.Classes.VFSAPI.VFS_ChangeFileExt(outputFileName, CXMLExtension);

            DXP.FileOwnership.MoveTempFile(tempFilename, resultFilename);

            return resultFilename;
        }


        /// <summary>
        /// Reads the output extension from the first top-level xsl:param named file_extension in
        /// the stylesheet, falling back to .html.
        /// </summary>
        public string WriteTransformed(string outputFileName, string xslFileName)
        {
            // Adds a leading dot when missing: "htm" becomes ".htm", while ".csv" is unchanged.
            static string CorrectFileExtension(string fileExtension1)
            {
                var correctFileExtension = fileExtension1;
                if (correctFileExtension[0] != '.')
                    correctFileExtension = '.' + correctFileExtension;
                
                return correctFileExtension;
            }

            var resultFilename = string.Empty; 

            // A missing stylesheet only shows an error and writes nothing.
            if (!Melnotro.Dxp.Classes.VFSAPI.VFS_FileExists(xslFileName))
            {
                DXP.Utils.ShowError(xslFileName + " does not exist", string.Empty);
                return resultFilename;
            }

            try
            {
                var xslt = new XmlDocument();
                // A stylesheet that fails to load returns an empty result after the error is
                // shown, but failures later in the transform are shown and then rethrown as
                // EGeneralReportException.
                try { xslt.Load(xslFileName); }
                catch (Exception loadEx)
                {
                    DXP.Utils.ShowError("Error using " + xslFileName + "\n\n" + loadEx.Message, string.Empty);
                    return resultFilename;
                }

                var reportOutputFormatHTML = CHTMLExtension;
                if (xslt.DocumentElement is not null)
                {
                    for(var i = 0; i < xslt.DocumentElement.ChildNodes.Count; ++i)
                    {
                        XmlNode node = xslt.DocumentElement.ChildNodes[i];
                        if(string.Equals(node.Name, "xsl:param"))
                        {
                            var paramName = node.Attributes["name"]?.Value;
                            if (paramName == "file_extension")
                            {
                                reportOutputFormatHTML = node.InnerText;
                                break;
                            }
                        }
                    }
                }

                resultFilename = Melnotro.Dxp.Classes.VFSAPI.VFS_ChangeFileExt(outputFileName, CorrectFileExtension(reportOutputFormatHTML));

                var tempFilename = Path.GetTempFileName();
                var xslCompiledTransform = new XslCompiledTransform();
                xslCompiledTransform.Load(xslt);
                var xmlWriter = XmlWriter.Create(tempFilename);
                xslCompiledTransform.Transform(fXMLDocument, xmlWriter);
                // The writer is closed before the move so the transformed output is flushed to the
                // temp file.
                xmlWriter.Close();
                
                DXP.FileOwnership.MoveTempFile(tempFilename, resultFilename);
            }
            catch (Exception ex)
            {
                DXP.Utils.ShowError("Error using " + xslFileName + "\n\n" + ex.Message, string.Empty);                
                throw new EGeneralReportException(ex.Message);
            }
            return resultFilename;
        }


        public static string GetDefaultXSLTFilenameForHTML() => 
            Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_DesignTemplates(), CDefaultXSLTFilenameForHTML);


        /// <summary>
        /// Opens the report by sending "Filename=&lt;path&gt;" to the WorkspaceManager:OpenObject
        /// command.
        /// </summary>
        public static void ShowReport(string fileName)
        {
            var idchSendCommand = "Filename=" + fileName;
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", ref idchSendCommand, null);
        }


        /// <summary>
        /// Adds an empty linebreak element at the cursor.
        /// </summary>
        public void WriteLineBreak() => AddNode("linebreak");


        /// <summary>
        /// Pushes a row element, which EndRow must close; html_style is set only for a non-empty
        /// style.
        /// </summary>
        public void StartRow(string htmlStyle = "")
        {
            XmlNode node = PushNode("row");
            if (!string.IsNullOrEmpty(htmlStyle))
                (node as XmlElement)!.SetAttribute("html_style", htmlStyle);
        }



        public void EndRow()
        {
            if (!string.Equals(this.CurrentNode.Name, "row"))
                throw new EGeneralReportException("Improperly placed EndRow");
            PopNode();
        }


        /// <summary>
        /// Pushes a cell element, which EndCell must close; html_style is set only for a non-empty
        /// style.
        /// </summary>
        public void StartCell(string htmlStyle = "")
        {
            XmlNode node = PushNode("cell");
            if (!string.IsNullOrEmpty(htmlStyle))
                (node as XmlElement)!.SetAttribute("html_style", htmlStyle);
        }


        public void EndCell()
        {
            if (!string.Equals(this.CurrentNode.Name, "cell"))
                throw new EGeneralReportException("Improperly placed EndCell");
            PopNode();
        }

        #endregion
    }
}
