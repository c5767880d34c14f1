/*
 * Adapts an ActiveBOM catalog to the RT_BOM2 catalog interface, wrapping each returned item in a
 * ProxyActiveBomCatalogItem. Ids arrive as strings and are converted to Int64 before lookup in the
 * catalog's item list. Adding a custom row runs three steps in order: the factory creates the item
 * with a random GUID as its unique id, a label is computed from how many rows of that type already
 * exist, and the item is then added to the list with one instance of quantity 1. Alternates are
 * attached to a found parent instead of the top-level list.
 */
using System;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Proxy;

namespace Melnotro.ActiveBOM.Proxy
{
   internal sealed class ProxyActiveBomCatalog : RT_BOM2.IActiveBomCatalog
   {
      private readonly Melnotro.ActiveBOM.Catalog.IActiveBomCatalog catalog;

      public ProxyActiveBomCatalog(Melnotro.ActiveBOM.Catalog.IActiveBomCatalog catalog)
      {
         this.catalog = catalog;
      }

      public RT_BOM2.IActiveBomCatalogItem FindItem(string catalogId)
      {
         var catalogItem = catalog.Items.Find(Melnotro.BOM.ConvertFrom<string>.ToInt64(catalogId));
         // A string id that matches no item yields null, not an exception.
         if (catalogItem == null)
         {
            return null;
         }

         return new ProxyActiveBomCatalogItem(catalogItem);
      }

      public bool DeleteItem(string catalogId)
      {
         var catalogItem = catalog.Items.Find(Melnotro.BOM.ConvertFrom<string>.ToInt64(catalogId));
         // Short-circuiting means Remove runs only for an item that was found; an unknown id
         // returns false.
         return catalogItem != null && catalog.Items.Remove(catalogItem);
      }

      public RT_BOM2.IActiveBomCatalogItem AddCustomRow()
      {
         Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem catalogItem = CreateCatalogItem(Melnotro.ActiveBOM.Catalog.BomItemType.CustomRow);

         // Defaults are applied before insertion so the count excludes the new row: with two
         // custom rows present, the label becomes "Custom row 3".
         ApplyDefaultsTo(catalogItem, "Custom row", Melnotro.ActiveBOM.Catalog.BomItemType.CustomRow);

         InsertItem(catalogItem);

         return new ProxyActiveBomCatalogItem(catalogItem);
      }

      public RT_BOM2.IActiveBomCatalogItem AddAlternateItem(string argParentItemCatalogId, string argVaultGuid, string argItemGuid, string argRevisionGuid)
      {
         var parentItem = catalog.Items.Find(Melnotro.BOM.ConvertFrom<string>.ToInt64(argParentItemCatalogId));
         if (parentItem == null)
         {
            return null;
         }

         var alternateCatalogItem = catalog.Factory.CreateAlternateItem(parentItem);
         alternateCatalogItem.SetVaultGuids(argVaultGuid, argItemGuid, argRevisionGuid);
         // Unlike a custom row's random GUID, an alternate's unique id is derived by the catalog
         // from the vault item and revision GUIDs.
         alternateCatalogItem.UniqueId = catalog.UniqueIdForVaultComponent(argItemGuid, argRevisionGuid);

         // The alternate goes into the parent's AlternateItems, not catalog.Items, and gets no
         // item instance.
         parentItem.AlternateItems.Add(alternateCatalogItem);

         return new ProxyActiveBomCatalogItem(alternateCatalogItem);
      }

      private Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem CreateCatalogItem(Melnotro.ActiveBOM.Catalog.BomItemType itemType)
      {
         var catalogItem = catalog.Factory.CreateItem(catalog, itemType);
         catalogItem.UniqueId = Guid.NewGuid().ToString();

         return catalogItem;
      }

      private void ApplyDefaultsTo(Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem target, string prefix, Melnotro.ActiveBOM.Catalog.BomItemType itemType)
      {
         int index = catalog.Items.Count(c => c.ItemType == itemType);

         // Comment and DesignItemId share the same label.
         string label = $"{prefix} {index + 1}";
         target.Comment = label;
         target.DesignItemId = label;
      }

      /// <summary>
      /// AddCustomRow relies on the defaults: one instance is created, and supplier data is not
      /// refreshed.
      /// </summary>
      private void InsertItem(Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem catalogItem, bool createInstance = true, bool updateSupplierData = false)
      {
         catalog.Items.Add(catalogItem);

         if (createInstance)
         {
            CreateItemInstance(catalogItem);
         }

         if (updateSupplierData)
         {
            catalogItem.UpdateSupplierData();
         }
      }

      private Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItemInstance CreateItemInstance(Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem catalogItem, int quantity = 1)
      {
         var instance = catalog.Factory.CreateItemInstance(catalogItem);
         instance.Quantity = quantity;

         catalogItem.ItemInstances.Add(instance);

         return instance;
      }
   }
}
