/*
 * Builds an HTML report in memory, saves it to disk and asks the host to open it. Generate stores
 * the project path and fills the buffer in a fixed order: the header with its inline style sheet,
 * the subclass's AddBody content, then the footer. SaveAndShow must come after Generate. It writes
 * the buffer beside the project with an .html extension, falls back to the temp folder if that
 * write fails, and then posts an open command for the file.
 */
using System.Text;

namespace Melnotro.Sch.HTMLReports
{
    public abstract class HtmlReportBase
    {
        /// <summary>
        /// Set by Generate. Until then it is null, so SaveAndShow returns false without writing
        /// anything.
        /// </summary>
        protected string ProjectPath { get; private set; }
        /// <summary>
        /// Output buffer that is never cleared, so calling Generate a second time appends a whole
        /// second document after the first.
        /// </summary>
        private readonly StringBuilder data = new StringBuilder();

        /// <summary>
        /// Each call adds s as one line followed by a line break, and it is the only way subclasses
        /// can reach the private buffer.
        /// </summary>
        protected void WriteString( string s)
        {            
            data.AppendLine( s );
        }

        /// <summary>
        /// Opens html, head and style, closes head and leaves body open, so AddFooter must close
        /// body and html. An override that replaces this method must keep that pairing.
        /// </summary>
        protected virtual void AddHeader()
        {
            WriteString("<html>");
            WriteString("  <head>");
            WriteString("    <META http-equiv=\"Content-Type\" content=\"text/html\">");
            // Style sheet to provide layout for standalone html documents
            WriteString("    <style type=\"text/css\">");
            // Basic text and background
            WriteString("      h1, h2, h3, h4, h5, h6 {font-family : 'segoe-ui',arial,sans-serif;font-size:15pt;font-weight:normal;line-height:40px;color : #000;background-color : #dedede;padding: 0.3em;}");
            WriteString("      body {font-family : verdana;background: #f1f1f1;font-size:13px;}");
            // Tables and cells: Allow just so much room to cover worst case, leaving rest of space for other columns            
            WriteString("      td, th {padding: 0.5em;text-align : left;width: auto; border:1px solid #DEDEDE;}");
            // Header styling
            WriteString("      th {background-color : #DEDEDE;}");
            // Make the first column a little shorter with a different alignment
            WriteString("      th.column1, td.column1 {text-align: left;width : 18%;}");
            // Allow table to extend fully across screen or window            
            WriteString("      table {width : 100%; border-collapse: collapse;font-size:13px;}");
            // Front matter and totals
            WriteString("      .front_matter, .front_matter_column1, .front_matter_column2, .front_matter_column3 {padding-top : 0.1em;padding-bottom : 0.1em;border : 0px solid black;width : auto;vertical-align: top}");
            WriteString("      .front_matter_column1 {text-align : right;}");
            WriteString("      .total_column1, .total_column {font-weight : bold;}");
            WriteString("      .total_column1 {text-align : right;}");
            WriteString("      .front_matter_column2 {text-align : center;}");
            WriteString("      .front_matter_column3 {text-align : left;}");
            // Colours
            WriteString("      .warning, .error {color : red;font-weight : bold;}  ");
            WriteString("      tr.onmouseover_odd, tr.onmouseover_even {background-color : #FFF;} ");
            WriteString("      a:link, a:visited, .q a:link,.q a:active,.q {color: #21489e;}");
            WriteString("      a:link.callback, a:visited.callback {color: #008000}");
            WriteString("      a:link.customize, a:visited.customize {position: absolute;right: 16px; top: 30px;font-family:'segoe ui',arial,tahoma,sans-serif;text-decoration:underline;font-size:11px;color:#0066cc;}  ");
            // Table of Contents formatting
            WriteString("      p.contents_level1 {font-weight : bold;font-size : 110%;margin : 0.5em;}");
            WriteString("      p.contents_level2 {position : relative;left : 20px;margin : 0.5em;}");
            WriteString("      HR{border-collapse:collapse;border:none;border-top:1px solid #dedede;}");
            WriteString("    </style>");
            // Print styling
            WriteString("    <style type=\"text/css\" media=\"print\">");
            WriteString("      body{background:#fff;}");
            WriteString("      a:link.customize{display:none;}");
            WriteString("      table,th,td,hr{border-color:#999;background:#fff;}");
            WriteString("    </style>");            
            WriteString("  </head>");
            WriteString("  <body>");
            // Add hook for Panel controls in embedded browsers
            WriteString("    <a href=\"dxpprocess://Client:SetupPreferences?Server=SCH|PageName=Schematic\" class=\"customize\"><acronym title=\"dxpprocess://Client:SetupPreferences?Server=SCH|PageName=Schematic\">Reporting Options</acronym></a>");
        }
        /// <summary>
        /// Subclasses write their report content here, between the opened body and the footer,
        /// using WriteString.
        /// </summary>
        protected abstract void AddBody();
        protected virtual void AddFooter()
        {
            WriteString("  </body>");
            WriteString("</html>");
        }
        public void Generate( string projectPath )
        {
            ProjectPath = projectPath;
            AddHeader();
            AddBody();
            AddFooter();
        }
        public bool SaveAndShow()
        {
            // For example "C:\Work\Board.PrjPcb" becomes "C:\Work\Board.html", and an existing
            // file of that name is overwritten.
            string fileName = System.IO.Path.ChangeExtension( ProjectPath, ".html" );
            // Covers a null ProjectPath, for which ChangeExtension returns null.
            if( string.IsNullOrEmpty(fileName) )
            {
                return false;
            }
            try
            {
                System.IO.File.WriteAllText( fileName, data.ToString() );
            }
            catch (System.Exception)
            {
                // Might be a read only file, go to temp path and try again
                try
                {                    
                    // Keeps only the file name, so the fallback copy is "<temp
                    // folder>\Board.html". If this write also fails, the method returns false and
                    // opens nothing.
                    fileName = System.IO.Path.Combine( System.IO.Path.GetTempPath(), System.IO.Path.GetFileName( fileName ) );
                    System.IO.File.WriteAllText( fileName, data.ToString() );
                }
                catch (System.Exception)
                {
                    return false;                    
                }                
            }            
            // The host's open command takes the path as a Filename option, and its result becomes
            // the return value.
            string opts = "Filename=" + fileName;
            return DXP.Utils.MessageRouterPostCommandToModule( "WorkspaceManager:OpenObject", ref opts, null );            
        }         
    }
}
