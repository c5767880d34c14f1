/*
 * Base for importers that turn one source document into an output document of the project. A
 * derived class supplies the document kind and the save format, calls CreateDocument to open a new
 * server document at the destination path, and calls SaveDocument when it is done. Run stores the
 * status handler that StartProgress, DoProgress and StopProgress report to. While that handler is
 * null, every progress call does nothing.
 */
using CRLib;
using PCB;
using SDKImporter.Common;

namespace SDKImporter.Zuken.CR5000
{
  /// <summary>
  /// Base class for all document importers.
  /// </summary>
  internal abstract class DocumentImporter
  {
    protected Project Project { get; private set; }
    protected Document Document { get; private set; }
    protected abstract string FileFormat { get; }
    protected abstract string DocKind { get; }
    /// <summary>
    /// Uses fileName when it is given, otherwise the document's destination name, then adds the
    /// extension for DocKind and places the result in the project's output directory; for example,
    /// name Board1 with OutputDir C:\Out gives C:\Out\Board1 followed by that extension.
    /// </summary>
    public virtual string GetDestFileName(string fileName = null)
    {
      string destFileName = fileName ?? Document.DstFileName;
      destFileName += "." + GlobalVars.DocumentKindExtension(DocKind);
      string returnPath = Path.Combine(Project.OutputDir, destFileName);
      // A path longer than 255 characters is first shown to the user and then stops the import
      // with an ImporterException.
      if (returnPath.Length > 255)
      {
        string errorMsg = "Document saving error.\nFile : " + returnPath + "\nPath too long! Overall path length should not exceed 255 characters";
        global::DXP.Utils.ShowMessage(errorMsg);
        throw new ImporterException(errorMsg);
      }
      return returnPath;
    }
    protected ImporterOptions Options { get; set; }

    protected DocumentImporter(Project project, Document document, ImporterOptions options)
    {
      this.Project = project;
      this.Document = document;
      this.Options = options;
    }

    protected IHandler_Status ImportStatus { get; set; }
    public virtual void Run(IHandler_Status importStatus)
    {
      this.ImportStatus = importStatus;
    }
    protected RT_ClientServerInterface.IServerDocument CreateDocument(string fileName = null)
    {
      // The path is computed first, so a path that is too long throws before any server document
      // is opened. After that, the document is shown, bound to the file path, and a file is
      // created at that path.
      string filePath = GetDestFileName(fileName);
      string documentName = Path.GetFileName(filePath);
      RT_ClientServerInterface.IServerDocument serverDocument = global::DXP.IClientHelper.OpenNewDocument(GlobalVars.Client, DocKind, documentName, documentName, false);
      if (serverDocument == null)
        throw new ZukenException(String.Format("Cannot create document of kind {0} from '{1}'.", DocKind, documentName));
      GlobalVars.Client.ShowDocument(serverDocument);
      serverDocument.SetFileName(filePath);
      ImporterUtils.CreateDocumentFile(filePath);
      return serverDocument;
    }
    protected void SaveDocument(RT_ClientServerInterface.IServerDocument document)
    {
      ImporterUtils.SaveDocument(document, IgnoreCompile: true, FileFormat: FileFormat);
    }
    /// <summary>
    /// Holds the last percentage sent, so DoProgress reports only increments; StartProgress resets
    /// it to 0 for each new run.
    /// </summary>
    private int lastPercent;
    protected void DoProgress(int currentProgress, int maxProgress, string message = null)
    {
      if (ImportStatus != null)
      {
        // Example: 3 of 8 gives 37; with lastPercent at 25 the bar advances by 12. A percentage
        // lower than lastPercent sends nothing and leaves lastPercent unchanged.
        int percent = (int)(((float)currentProgress / (float)maxProgress) * 100f);
        int percentInc = percent - lastPercent;
        if (percentInc > 0)
        {
          Handler_StatusHelper.PercentIncSafe(ImportStatus, percentInc);
          lastPercent = percent;
        }
        if (!string.IsNullOrEmpty(message))
          Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
      }
    }
    protected void StartProgress(string message)
    {
      lastPercent = 0;
      if (ImportStatus != null)
      {
        Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
        Handler_StatusHelper.PercentClearSafe(ImportStatus);
        // The bar is started with a range of 100 to match the whole percentages that DoProgress
        // computes.
        Handler_StatusHelper.PercentBeginSafe(ImportStatus, 100);
      }
    }
    protected void StopProgress(string message)
    {
      if (ImportStatus != null)
      {
        ImportStatus.PercentEnd();
        Handler_StatusHelper.Set_StatusText1Safe(ImportStatus, message);
      }
    }
  }
}
