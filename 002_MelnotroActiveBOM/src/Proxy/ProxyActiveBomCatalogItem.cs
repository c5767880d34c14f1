/*
 * Exposes an ActiveBOM catalog item through the RT_BOM2 item interface by passing each get and set
 * straight to the wrapped item's Comment, Description and LineNumber. The wrapper holds only the
 * item reference. Parameters come back in a new ProxyParameterList on each call, so changes made
 * through it reach the item's own parameter collection.
 */
using RT_BOM2;

namespace Melnotro.ActiveBOM.Proxy
{
   internal sealed class ProxyActiveBomCatalogItem : IActiveBomCatalogItem
   {
      private readonly Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem catalogItem;

      public ProxyActiveBomCatalogItem(Melnotro.ActiveBOM.Catalog.IActiveBomCatalogItem catalogItem)
      {
         this.catalogItem = catalogItem;
      }

      public IBomParameterList GetParameters()
      {
         return new Melnotro.BOM.Proxy.ProxyParameterList(catalogItem.Parameters);
      }

      public string GetComment()
      {
         return catalogItem.Comment;
      }

      public void SetComment(string value)
      {
         catalogItem.Comment = value;
      }

      public string GetDescription()
      {
         return catalogItem.Description;
      }

      public void SetDescription(string value)
      {
         catalogItem.Description = value;
      }

      public string GetLineNumber()
      {
         return catalogItem.LineNumber;
      }

      public void SetLineNumber(string value)
      {
         catalogItem.LineNumber = value;
      }
   }
}
