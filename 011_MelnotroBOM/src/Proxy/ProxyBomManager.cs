/*
 * Exposes a BOM manager through the RT_BOM2 interface by delegating updates, schema access and
 * exports to the wrapped manager. Supplier-data refresh is the one call that inspects a result
 * object instead of passing straight through. Export encodings are translated from the interface
 * enum through a fixed lookup table. Options come from a virtual factory that a subclass may
 * override, and SupportsService lets callers probe for the service by name.
 */
using System;
using System.Linq;
using System.Text;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using RT_BOM2;
using RT_ClientServerInterface;

namespace Melnotro.BOM.Proxy;

public class ProxyBomManager : RT_BOM2.IBomManager, ISupportService
{
    private readonly Melnotro.BOM.IBomManager manager;

    // There mustn't occur any Update Exceptions raised by the Update methods of IBomManager. They must be ignored due to compatibility issues !
    private static readonly Type[] ExceptionsToIgnoreOnUpdate = new[]
    {
        typeof(BomServerException),
        typeof(DisabledNetworkActivityException),
        typeof(NoSuppliersInstalledException),
        typeof(SupplyChainException)
    };

    /// <summary>
    /// ExportSchemaEncoding casts the incoming interface enum to BomExportEncoding by number, so
    /// the two enums must share values, and a number with no entry here makes the dictionary lookup
    /// throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<BomExportEncoding, Encoding> BomExportEncodingToEncoding = new Dictionary<BomExportEncoding, Encoding>
                                                                                                    {
                                                                                                        { BomExportEncoding.Default, EncodingUtils.Default },
                                                                                                        { BomExportEncoding.ASCII, Encoding.ASCII },
                                                                                                        { BomExportEncoding.Unicode, Encoding.Unicode },
                                                                                                        { BomExportEncoding.BigEndianUnicode, Encoding.BigEndianUnicode },
                                                                                                        { BomExportEncoding.UTF7, Encoding.UTF7 },
                                                                                                        { BomExportEncoding.UTF8, Encoding.UTF8 },
                                                                                                        { BomExportEncoding.UTF32, Encoding.UTF32 }
                                                                                                    };

    public ProxyBomManager(Melnotro.BOM.IBomManager manager)
    {
        this.manager = manager;
    }

    public Melnotro.BOM.IBomManager Manager
    {
        get { return manager; }
    }

    public virtual RT_BOM2.IBomManagerOptions GetOptions()
    {
        return CreateProxyBomManagerOptions();
    }

    public RT_BOM2.IBomSchema GetSchema()
    {
        return new ProxyBomSchema(manager.Schema);
    }

    public void Update(bool deferredUpdate, bool updateSupplierData)
    {
        manager.Update(deferredUpdate, updateSupplierData);
    }

    public void UpdateSchema(bool deferredUpdate)
    {
        manager.UpdateSchema(deferredUpdate);
    }

    public void UpdateSupplierData()
    {
        // Update and UpdateSchema pass straight through, so this is the only place the ignore list
        // above is used. Only the first error is examined, and a failed result that carries no
        // errors returns quietly.
        var updateResult = manager.UpdateSupplierData(true);
        if (!updateResult.Success)
        {
            var error = updateResult.Errors.FirstOrDefault();
            if (error is null)
            {
                return;
            }
            error.ThrowOrIgnore(ExceptionsToIgnoreOnUpdate);
        }
    }

    public void ExportSchema(string exporterName, string fileName)
    {
        manager.Export(exporterName, fileName);
    }

    public string GetAvailableCurrencies()
    {
        // Currencies are joined with a vertical bar, so ["EUR", "USD"] becomes "EUR|USD" and an
        // empty sequence becomes an empty string.
        return string.Join("|", manager.AvailableCurrencies);
    }

    public string GetAllowedSuppliers()
    {
        return string.Join("|", manager.AllowedSuppliers);
    }

    public void ExportSchemaEncoding(string exporterName, string fileName, TBomExportEncoding encoding)
    {
        manager.Export(exporterName, fileName, BomExportEncodingToEncoding[(BomExportEncoding)encoding]);
    }

    public bool SupportsService(string argServiceName)
    {
        // The match is exact and case-sensitive; ProxyBomCompareManager inherits this, so it too
        // answers only to "BomManager".
        return argServiceName == "BomManager";
    }

    protected virtual ProxyBomManagerOptions CreateProxyBomManagerOptions()
    {
        return new ProxyBomManagerOptions(manager.Options);
    }
}
