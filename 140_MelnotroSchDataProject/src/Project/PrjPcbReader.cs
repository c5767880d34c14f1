/*
 * Reads one project file and builds a PrjPcbContent from its text, passing this reader's
 * path-resolution methods as callbacks. The document-list methods re-read and re-parse the file on
 * each call. They keep only supported schematic documents that are not device sheets, and the
 * "existing" variant also drops documents whose file is not on disk.
 */
#nullable disable
using Melnotro.Sch.Base.Project;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.Sch.Data.Project.Project
{
  public class PrjPcbReader : PrjReaderBase
  {
    private PrjPcbReader(string projectFilePath)
      : base(projectFilePath)
    {
    }

    public static PrjPcbReader Create(string projectFilePath)
    {
      return new PrjPcbReader(projectFilePath);
    }

    public PrjPcbContent Read()
    {
      // The two delegates let PrjPcbContent turn document paths and the managed-sheets folder into
      // full paths relative to this reader's project file.
      return PrjPcbContent.Create(this.ProjectFilePath.ReadFileSafe(), this.ProjectFilePath, new Func<string, string>(this.GetFullDocumentPath), new Func<string>(this.GetManagedSheetsDirectory));
    }

    private string GetManagedSheetsDirectory()
    {
      // The managed sheets folder is the "Managed\Sheets" subfolder beside the project file,
      // normalised through GetFullPath.
      string path = Path.Combine(this.GetProjectFileDirectory(), "Managed\\Sheets");
      return this.GetFullPath(path);
    }

    public List<DocumentInfo> GetDocumentsInfoList()
    {
      return this.GetDocumentsInfos().ToList();
    }

    public List<DocumentInfo> GetExistingDocumentsInfoList()
    {
      return this.GetDocumentsInfos().Where<DocumentInfo>((Func<DocumentInfo, bool>) (docInfo => File.Exists(docInfo.FullPath))).ToList();
    }

    private IEnumerable<DocumentInfo> GetDocumentsInfos()
    {
      // Each DocumentInfo takes the document's full path and unique id, with false as its second
      // argument. Nothing is cached, so every caller triggers a fresh Read.
      return this.Read().CollectDocumentsOptions().GetAll().Where<IDocumentOptions>((Func<IDocumentOptions, bool>) (docOptions => docOptions.DocumentFullPath.IsSupportedSchDocument() && !docOptions.IsDeviceSheet)).Select<IDocumentOptions, DocumentInfo>((Func<IDocumentOptions, DocumentInfo>) (docOptions => new DocumentInfo(docOptions.DocumentFullPath, false, docOptions.DocumentUniqueId)));
    }
  }
}
