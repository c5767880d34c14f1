/*
 * Connects a CAD host to the SelsaRix web service and shows dialogs for picking BOM documents,
 * catalogs and catalog ids. The constructor authorizes one web-service client, and every later
 * lookup uses that client. Most lookups catch their errors and only log them, so an empty result
 * leads to a warning message rather than an exception. The selection methods gather documents and
 * pass them to ShowBOMSelectionForm. That method splits them into catalogs (BomType From) and
 * BOMs, shows a hyperlink dialog owned by the parent window, and returns the document whose link
 * was clicked.
 */
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer.GeneratePartNumber;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.UI;
using SelsaRix.UI.CustomForms;
using SelsaRix.UI.Forms;
using SelsaRix.Serializer.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelsaRix.InternalLogger;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.Serializer;

namespace SelsaRix.Dashboard
{
  public class UIDashboard
  {
    /// <summary>
    /// Owner handle, wrapped in WindowWrapper so the selection dialog opens modal to the host
    /// window.
    /// </summary>
    private readonly IntPtr _parentWindow;
    public string SourceProductName { get; private set; }


    private readonly SelsaRixWebService _api;
    private readonly string _appUrl;
    private readonly ConfigurationModel _configuration;
    private readonly bool _displayOption;
    /// <summary>
    /// Attached to the Shown event of the selection forms and passed to some warning messages; null
    /// attaches nothing.
    /// </summary>
    private readonly EventHandler _onWindowShown;

    /// <summary>
    /// Sets the wait cursor, derives the app URL from the API URL and first tries a cached token
    /// with GetToken(false). Only when that token is not valid does it log in with the stored
    /// credentials and a client string of the form "Name: &lt;CAD name&gt;, Version: &lt;extractor
    /// version&gt;". On any failure it shows a message, logs a warning and rethrows. The finally
    /// block restores the cursor in every case.
    /// </summary>
    public UIDashboard(IntPtr hwnd, string sourceProduct, ConfigurationModel configuration, bool displayOption = false, EventHandler onWindowsShown = null)
    {
      _parentWindow = hwnd;
      SourceProductName = sourceProduct;
      _configuration = configuration;
      _displayOption = displayOption;
      _onWindowShown = onWindowsShown;

      try
      {
        UIHelper.SetMouseWaitCursor();

        _appUrl = Utils.GetAppUrlByApiUrl(configuration.UrlApi);
        _api = new SelsaRixWebService(configuration);
        _api.GetToken(false);
        if (!_api.IsTokenValid())
        {
          _api.Autorize(configuration.UserLogin, configuration.UserPassword, configuration.UrlApi, "Name: " + ConfigurationHelper.GetCadSystemDisplayName(configuration) + ", Version: " + Utils.GetExtractorVersion());
        }
      }
      catch (APIUnauthorizedException ex)
      {
        // Credential failures open the configuration-error dialog, which receives the
        // configuration, instead of a plain message box.
        UIHelper.ShowConfigurationError(SelsaRix.UI.Properties.Resources.msg_AuthTitle, ex.Message, configuration);
        
        Log.Warn("UIDashboard. ctor(). APIUnauthorizedException: {0}", ex.Message);

        throw ex;
      }
      catch (APIException ex)
      {
        UIHelper.ShowMessage($"Command was rejected by server with message:\n'{ex.Message}'", EMessageBoxIcon.Error);

        Log.Warn("UIDashboard. ctor(). APIException: {0}", ex.Message);

        throw ex;
      }
      catch(Exception ex)
      {
        UIHelper.ShowMessage($"Command cannot be processed due to internal error:\n'{ex.Message}'", EMessageBoxIcon.Error);

        Log.Warn("UIDashboard. ctor(). Exception: {0}", ex.Message);

        throw ex;
      }
      finally
      {
        UIHelper.SetMouseDefaultCursor();
      }
    }

    /// <summary>
    /// For hosts that pass the window handle as a 64-bit number; it is wrapped in an IntPtr, with
    /// no display option and no shown handler.
    /// </summary>
    public UIDashboard(long hwnd, string sourceProduct, ConfigurationModel configuration) : this(new IntPtr(hwnd), sourceProduct, configuration, false, null)
    {
    }

    /// <summary>
    /// The document's BomType name is mapped to EBOMType by name. The null-conditionals pass a null
    /// name when GenerationParams is missing, but bomDocument.Id is read directly, so the document
    /// itself must be non-null.
    /// </summary>
    public string GetBOMDocumentLink(SelsaRixDocument bomDocument)
    {
      EBOMType bomType = EBOMType.BOMDocument;
      EnumHelper<EBOMType>.TryGetByName(bomDocument?.GenerationParams?.BomType.ToString(), out bomType); 

      return Utils.PrepareBOMDocumentLink(_appUrl, bomDocument.Id, bomType);
    }

    /// <summary>
    /// Shows the access warning and returns false when the user may not export data; callers should
    /// stop on false.
    /// </summary>
    public bool CheckAccess()
    {
      if (!Utils.CheckIfUserCanExportData(_api))
      {
        UIHelper.ShowWarningMessage(SelsaRix.UI.Properties.Resources.msg_AccessError, SelsaRix.UI.Properties.Resources.msg_AccessTitle);

        return false;
      }

      return true;
    }


    /// <summary>
    /// A null document does nothing. Otherwise UseShellExecute hands the link to the shell, which
    /// opens it in the default handler for URLs.
    /// </summary>
    public void NavigateToSelsaRix(SelsaRixDocument bomDocument)
    {
      if (bomDocument == null)
      {
        return;
      }

      var target = GetBOMDocumentLink(bomDocument);

      using (System.Diagnostics.Process process = new System.Diagnostics.Process())
      {
        process.StartInfo = new System.Diagnostics.ProcessStartInfo(target)
        {
          UseShellExecute = true
        };

        process.Start();
      }
    }

    /// <summary>
    /// Opens the app URL with "/dashboard" appended, through the shell.
    /// </summary>
    public void NavigateToDashboard()
    {
      var target = $"{_appUrl}/dashboard";

      using (System.Diagnostics.Process process = new System.Diagnostics.Process())
      {
        process.StartInfo = new System.Diagnostics.ProcessStartInfo(target)
        {
          UseShellExecute = true
        };

        process.Start();
      }
    }

    /// <summary>
    /// Single-id form; it wraps the id in a one-element array.
    /// </summary>
    public SelsaRixDocument SelectBomOrCatalog(string modelSourceId, string message = "", string title = "Select BOM or Catalog to be opened:", string btnTitle = "Ok", bool enableButton = true)
    {
      return SelectBomOrCatalog(new string[] { modelSourceId }, message, title, btnTitle, enableButton);
    }

    /// <summary>
    /// Concatenates the BOM documents of each id in input order. Unlike GetBomOrCatalogDocuments,
    /// it does not skip empty ids and does not catch errors.
    /// </summary>
    public List<SelsaRixDocument> GetBOMDocuments(IEnumerable<string> modelSourceIds)
    {
      List<SelsaRixDocument> bomDocuments = new List<SelsaRixDocument>();

      foreach (var modelSourceId in modelSourceIds)
      {
        bomDocuments.AddRange(_api.GetBOMDocuments(SourceProductName, modelSourceId));
      }

      return bomDocuments;
    }

    /// <summary>
    /// Only message is edited, not title. For example, "Open BOM or Catalog" becomes "Open BOM"
    /// when no catalogs were found, and "Open Catalog" when no BOMs were found. When both lists are
    /// empty, a warning is shown and null is returned before any editing.
    /// </summary>
    public SelsaRixDocument SelectBomOrCatalog(IEnumerable<string> modelSourceIds, string message = "", string title = "Select BOM or Catalog to be opened:", string btnTitle = "Ok", bool enableButton = true)
    {
      List<SelsaRixDocument> documents = new List<SelsaRixDocument>();
      List<SelsaRixDocument> catalogs = new List<SelsaRixDocument>();

      try
      {
        UIHelper.SetMouseWaitCursor();
        // GetBomOrCatalogDocuments catches its own errors, so this catch mostly guards against a
        // null id sequence.
        GetBomOrCatalogDocuments(modelSourceIds, out documents, out catalogs);
      }
      catch (Exception ex)
      {
        Log.Warn(ex, "BOM document was not found on www.selsarix.com");
      }
      finally
      {
        UIHelper.SetMouseDefaultCursor();
      }

      var documentsAll = Enumerable.Empty<SelsaRixDocument>().Concat(documents).Concat(catalogs);

      if (!documentsAll.Any())
      {
        UIHelper.ShowMessage(SelsaRix.UI.Properties.Resources.msg_LocateNoBOMorCatalog, EMessageBoxIcon.Warning, _onWindowShown);
        return null;
      }

      if (!catalogs.Any())
      {
        message = message.Replace(" or Catalog", "");
      }

      if (!documents.Any())
      {
        message = message.Replace(" BOM or", "");
      }

      return ShowBOMSelectionForm(documentsAll, message, title, string.Empty, string.Empty, btnTitle, enableButton);
    }

    /// <summary>
    /// A blank part number is logged and returns null before any web call. The description shown in
    /// the header comes from the first catalog's row whose "Part Number" cell equals partNumber.
    /// </summary>
    public SelsaRixDocument SelectCatalog(string partNumber, string displayPartNumber = "", string message = "", string title = "Select Catalog to be opened:")
    {
      if (string.IsNullOrEmpty(partNumber))
      {
        Log.Warn("Part Number was blank during selecting catalog.");

        return null;
      }

      List<SelsaRixDocument> catalogs = new List<SelsaRixDocument>();

      try
      {
        UIHelper.SetMouseWaitCursor();
        GetCatalogsByPartNumber(partNumber, out catalogs);
      }
      catch (Exception ex)
      {
        Log.Warn(ex, "BOM document was not found on www.selsarix.com");
      }
      finally
      {
        UIHelper.SetMouseDefaultCursor();
      }

      if (!catalogs.Any())
      {
        // Removes "BOM or" from the shared resource text so the warning mentions only catalogs.
        UIHelper.ShowMessage(SelsaRix.UI.Properties.Resources.msg_LocateNoBOMorCatalog.Replace("BOM or", string.Empty), EMessageBoxIcon.Warning, _onWindowShown);

        return null;
      }

      var description = string.Empty;

      // Only the first catalog supplies the description. This call is outside the try block, so
      // its errors reach the caller.
      var catalogItem = _api.GetInventoryDocument(catalogs.First().Id);
      var properties = GetProperties(catalogItem, partNumber);
      description = properties?.FirstOrDefault(p => p.Key.Equals("Description")).Value;

      return ShowBOMSelectionForm(catalogs, message, title, displayPartNumber, description, "Ok");
    }

    /// <summary>
    /// Each catalog is wrapped as a document with BomType From, which ShowBOMSelectionForm uses to
    /// list it under "Catalogs:". On error the out list stays empty.
    /// </summary>
    public void GetCatalogsByPartNumber(string prtNumber, out List<SelsaRixDocument> catalogs)
    {
      catalogs = new List<SelsaRixDocument>();

      try
      {
        var graphCatalogs = _api.GetCatalogListByPartNumber(prtNumber);

        catalogs = graphCatalogs.Select(c => new SelsaRixDocument()
        {
          Id = c.ItemsId,
          Name = c.Name,
          GenerationParams = new GenerationParams()
          {
            BomType = GenerationParamsBOMType.From
          }
        }).ToList();
      }
      catch (Exception ex)
      {
        Log.Warn(ex, "BOM document was not found on www.selsarix.com");
      }
    }

    /// <summary>
    /// For each non-empty id, the BOM and inventory lookups run in parallel, each appending to its
    /// own list. Parallel.Invoke waits for both before the next id starts. If any lookup fails, the
    /// loop stops, and the results gathered so far are still returned.
    /// </summary>
    public void GetBomOrCatalogDocuments(IEnumerable<string> modelSourceIds, out List<SelsaRixDocument> documents, out List<SelsaRixDocument> catalogs)
    {
      documents = new List<SelsaRixDocument>();
      catalogs = new List<SelsaRixDocument>();

      List<SelsaRixDocument> openDocuments = new List<SelsaRixDocument>();
      List<SelsaRixDocument> openCatalogs = new List<SelsaRixDocument>();

      try
      {
        foreach (var sourceId in modelSourceIds)
        {
          if (!string.IsNullOrEmpty(sourceId))
          {
            Parallel.Invoke(new Action[]
                            {
                              () =>
                              {
                                openDocuments.AddRange(_api.GetBOMDocuments(SourceProductName, sourceId));
                              },

                              () =>
                              {
                                openCatalogs.AddRange(_api.GetInventoryDocuments(SourceProductName, sourceId));
                              }
                            });
          }
        }
      }
      catch (Exception ex)
      {
        Log.Warn(ex, "BOM document was not found on www.selsarix.com");
      }

      documents = openDocuments;
      catalogs = openCatalogs;
    }

    /// <summary>
    /// If no BOM is found, a fixed "create a BOM" message is shown and null is returned. The
    /// description stays empty unless a catalog exists for the part number.
    /// </summary>
    public SelsaRixDocument SelectBOMDocument(string modelSourceId, string partNumber, string message = "", string title = "Select BOM to be opened")
    {
      List<SelsaRixDocument> documents = null;
      try
      {
        UIHelper.SetMouseWaitCursor();
        documents = _api.GetBOMDocuments(SourceProductName, modelSourceId);
      }
      catch (Exception ex)
      {
        Log.Warn(ex, "BOM document was not found on www.selsarix.com");
      }
      finally
      {
        UIHelper.SetMouseDefaultCursor();
      }

      if (documents == null || documents.Count == 0)
      {
        UIHelper.ShowMessage("There is no BOM for this Assembly.\nPlease create a BOM.", EMessageBoxIcon.Warning);
        return null;
      }

      var description = string.Empty;
      // This lookup is outside the try block, so its errors reach the caller.
      var catalog = _api.GetCatalogListByPartNumber(partNumber)?.FirstOrDefault();
      if (catalog != null)
      {
        var catalogItem = _api.GetInventoryDocument(catalog.ItemsId);
        var properties = GetProperties(catalogItem, partNumber);
        description = properties?.FirstOrDefault(p => p.Key.Equals("Description")).Value;
      }

      return ShowBOMSelectionForm(documents, message, title, partNumber, description);
    }

    /// <summary>
    /// Returns the catalog id chosen in CatalogSelectionForm, or null when the dialog is not
    /// confirmed. When categories are enabled and both an entity and a writer are given, a mapping
    /// found through the entity's category property overwrites the caller's defaultCatalog in
    /// place.
    /// </summary>
    public string SelectCatalog(string partNumber, NameValuePair<string> defaultCatalog, ICADEntity entity = null, IPropertyWriter _propertyWriter = null)
    {
      if (_api == null)
      {
        return null;
      }

      if (_configuration.UseCategories && entity != null && _propertyWriter != null)
      {
        var defaultCatalogMapping = GetDefaultCatalog(entity, _propertyWriter);
        if (defaultCatalogMapping != null)
        {
          defaultCatalog.Name = defaultCatalogMapping.Item1;
          defaultCatalog.Value = defaultCatalogMapping.Item2;
        }
      }

      var form = new CatalogSelectionForm(_api, defaultCatalog, partNumber);

      if (_onWindowShown != null)
      {
        form.Shown += _onWindowShown;
      }

      form.ShowDialog();

      if (DialogResult.OK == form.DialogResult)
      {
        return form.CatalogId;
      }

      return null;
    }

    /// <summary>
    /// Links are added in this order: optional "Part Number" and "Description" rows with empty ids,
    /// then the "Catalogs:" heading and catalog entries, then the "BOMs:" heading and BOM entries;
    /// headings have null ids. Clicking a link stores its id and, if the button is enabled, closes
    /// the dialog. If no link is clicked, the search below uses an empty string and returns null
    /// unless a document has an empty Id.
    /// </summary>
    private SelsaRixDocument ShowBOMSelectionForm(IEnumerable<SelsaRixDocument> documents, string windowText, string windowTitle, string partNumber = null, string description = null, string btnText = "Ok", bool enableButton = true)
    {
      var selectedBoMId = string.Empty;
      List<Tuple<string, string>>  links = new List<Tuple<string, string>>();
      var catalogs = documents.Where(d => d.GenerationParams?.BomType == GenerationParamsBOMType.From).Select(d => new Tuple<string, string>(d.Name, d.Id));
      var boms = documents.Where(d => d.GenerationParams?.BomType != GenerationParamsBOMType.From).Select(d => new Tuple<string, string>(d.Name, d.Id));
      var hasBoms = boms.Any();
      var hasCatalog = catalogs.Any();

      if ((hasCatalog || hasBoms) && !string.IsNullOrEmpty(partNumber))
      {
        links.Add(new Tuple<string, string>($"Part Number: {partNumber}", ""));
        links.Add(new Tuple<string, string>($"Description: {description}", ""));
      }

      if (hasCatalog)
      {
        links.Add(new Tuple<string, string>("Catalogs:", null));
        links.AddRange(catalogs);
      }

      if (hasBoms)
      {
        links.Add(new Tuple<string, string>("BOMs:", null));
        links.AddRange(boms);
      }

      var msgBox = new MessageBoxHyperLinkForm(EMessageBoxIcon.Information, _displayOption, false, enableButton)
      {
        WindowTitle = windowTitle,
        MainLabelText = windowText
      };
      
      msgBox.LinkFactory(links);

      msgBox.OkBtnText = btnText;
      msgBox.OnLinkClicked += (name, id) =>
      {
        selectedBoMId = id;
        if (enableButton)
        {
          msgBox.Close();
        }
      };

      msgBox.Refresh();

      if (_onWindowShown != null)
      {
        msgBox.Shown += _onWindowShown;
      }

      msgBox.ShowDialog(new WindowWrapper(_parentWindow));

      // Copies the dialog's property-creation choice into the shared configuration after each
      // display.
      _configuration.AllowPropertyCreationIfNotExist = msgBox.AllowPropertyCreation;

      return documents.FirstOrDefault(d => d.Id.Equals(selectedBoMId));
    }

    /// <summary>
    /// Reads the category property for the entity's configuration, then falls back to the value
    /// stored without a configuration. The mapping row whose element 0 equals that value is
    /// returned as (row[2], row[1]). For example, ["Bolts","c1","Fasteners"] gives
    /// ("Fasteners","c1"), which the caller uses as the catalog name and id. Returns null when the
    /// value is empty or has no mapping.
    /// </summary>
    private Tuple<string, string> GetDefaultCatalog(ICADEntity entity, IPropertyWriter _propertyWriter)
    {
      string propertyValue;
      if (!_propertyWriter.PropertyExist(entity, _configuration.CategoryProperty, entity.ConfigurationName, out propertyValue))
      {
        _propertyWriter.PropertyExist(entity, _configuration.CategoryProperty, string.Empty, out propertyValue); // try to get value "without configuration"
      }

      if (!string.IsNullOrEmpty(propertyValue))
      {
        var mappingRecord = _configuration.PropertyCatalogMapping?.FirstOrDefault(p => p[0].Equals(propertyValue));
        return mappingRecord == null ? null : new Tuple<string, string>(mappingRecord[2], mappingRecord[1]);
      }

      return null;
    }

    /// <summary>
    /// Finds the key of the "Part Number" column and scans each row for a cell in that column equal
    /// to partNumber. It returns that whole row as column-name/value pairs. Returns null when
    /// nothing matches or when any exception occurs, such as a missing column. The returned
    /// sequence is evaluated lazily.
    /// </summary>
    private IEnumerable<KeyValuePair<string, string>> GetProperties(SelsaRixDocument inventoryDocument, string partNumber)
    {
      try
      {
        var partNumberColumn = inventoryDocument.Columns.FirstOrDefault(p => p.Value.Name.Equals("Part Number"));

        foreach (var roWPair in inventoryDocument.Data)
        {
          foreach(var rowData in roWPair.Value)
          {
            if (rowData.Key.Equals(partNumberColumn.Key) && rowData.Value.Equals(partNumber))
            {
              return roWPair.Value.Select(p => new KeyValuePair<string, string>(inventoryDocument.Columns[p.Key].Name, p.Value));
            }
          }
        }
      }
      catch (Exception) { }

      return null;
    }



  }
}
