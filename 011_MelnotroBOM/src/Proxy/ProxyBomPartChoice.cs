/*
 * Read-only RT_BOM2 view of a catalog part choice. Most values pass straight through, while the
 * update time and the rank are converted because they are optional on the catalog side.
 */
using RT_BOM2;

namespace Melnotro.BOM.Proxy;

internal class ProxyBomPartChoice : IBomPartChoice
{
    private readonly Melnotro.BOM.Catalog.IBomPartChoice partChoice;

    public ProxyBomPartChoice(Melnotro.BOM.Catalog.IBomPartChoice partChoice)
    {
        this.partChoice = partChoice;
    }

    public string GetManufacturer()
    {
        return partChoice.Manufacturer;
    }

    public string GetManufacturerPartNo()
    {
        return partChoice.ManufacturerPartNo;
    }

    public string GetAlnevioId()
    {
        return partChoice.AlnevioId;
    }

    public string GetSupplier()
    {
        return partChoice.Supplier;
    }

    public string GetSupplierPartNo()
    {
        return partChoice.SupplierPartNo;
    }

    public int GetAvailableQuantity()
    {
        return partChoice.AvailableQuantity;
    }

    public string GetCurrency()
    {
        return partChoice.Currency;
    }

    public double GetLastUpdatedAt()
    {
        // The time becomes an OLE Automation date, a day count with the time of day as a fraction,
        // so noon adds 0.5; a missing time gives 0.0.
        return partChoice.LastUpdatedAt?.ToOADate() ?? default(double);
    }

    public int GetRank()
    {
        // A missing vault rank is reported as 0.
        return partChoice.VaultRank.GetValueOrDefault();
    }

    public double GetBestUnitPrice()
    {
        return partChoice.BestUnitPrice;
    }

    public string GetSupplierCurrency()
    {
        // GetCurrency returns Currency while this returns OriginalCurrency, so the two can differ.
        return partChoice.OriginalCurrency;
    }

    public string GetLifecycleStatus()
    {
        return partChoice.LifecycleStatus;
    }

    public string GetManufacturerDescription()
    {
        return partChoice.Description;
    }

    public string GetManufacturerPackaging()
    {
        return partChoice.ManufacturerPackaging;
    }
}
