/*
 * Sorts catalog items and part choices into automatic or manual, filters sequences by that, and
 * casts general BOM catalog interfaces to their ActiveBOM forms. An item's kind comes from its
 * item type alone: only the two Automatic_* types are automatic, and every other item, Unknown
 * included, is manual. Part choices test both sides explicitly instead, so a choice's Undefined
 * type is neither.
 */
using Melnotro.BOM.Catalog;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Catalog
{
    public static class Extensions
    {
        public static bool IsAutomatic(this BomItemType itemType)
        {
            return itemType == BomItemType.Automatic_Vault || itemType == BomItemType.Automatic_NonVault;
        }

        public static bool IsAutomatic(this IActiveBomCatalogItem catalogItem)
        {
            return catalogItem.ItemType.IsAutomatic();
        }

        /// <summary>
        /// Plain negation of IsAutomatic, so an item typed Unknown or CustomRow counts as manual.
        /// </summary>
        public static bool IsManual(this IActiveBomCatalogItem catalogItem)
        {
            return !catalogItem.IsAutomatic();
        }

        /// <summary>
        /// Lazy Where filter: the predicate runs only as the result is enumerated.
        /// </summary>
        public static IEnumerable<IActiveBomCatalogItem> Automatic(this IEnumerable<IActiveBomCatalogItem> catalogItems)
        {
            return catalogItems.Where(item => item.IsAutomatic());
        }

        public static IEnumerable<IActiveBomCatalogItem> Manual(this IEnumerable<IActiveBomCatalogItem> catalogItems)
        {
            return catalogItems.Where(item => item.IsManual());
        }
        
        public static bool IsAutomatic(this BomPartChoiceType partChoiceType)
        {
            return partChoiceType == BomPartChoiceType.AutoPCL || partChoiceType == BomPartChoiceType.AutoSchLinks;
        }

        /// <summary>
        /// Not the negation of IsAutomatic: Undefined fails both tests, so Manual() and Automatic()
        /// together can leave choices out.
        /// </summary>
        public static bool IsManual(this BomPartChoiceType partChoiceType)
        {
            return partChoiceType == BomPartChoiceType.Manual || partChoiceType == BomPartChoiceType.ManualExisting;
        }

        public static bool IsAutomatic(this IActiveBomPartChoice partChoice)
        {
            return partChoice.PartChoiceType.IsAutomatic();
        }

        public static bool IsManual(this IActiveBomPartChoice partChoice)
        {
            return partChoice.PartChoiceType.IsManual();
        }

        public static IEnumerable<IActiveBomPartChoice> Automatic(this IEnumerable<IActiveBomPartChoice> partChoices)
        {
            return partChoices.Where(partChoice => partChoice.IsAutomatic());
        }

        public static IEnumerable<IActiveBomPartChoice> Manual(this IEnumerable<IActiveBomPartChoice> partChoices)
        {
            return partChoices.Where(partChoice => partChoice.IsManual());
        }

        /// <summary>
        /// Direct cast: an item not implementing IActiveBomCatalogItem throws InvalidCastException
        /// instead of giving null.
        /// </summary>
        public static IActiveBomCatalogItem AsActiveBom(this IBomCatalogItem catalogItem)
        {
            return (IActiveBomCatalogItem) catalogItem;
        }

        public static IActiveBomPartChoice AsActiveBom(this IBomPartChoice partChoice)
        {
            return (IActiveBomPartChoice) partChoice;
        }


        /// <summary>
        /// Iterator: each element is cast only when reached, so a bad element fails there.
        /// </summary>
        public static IEnumerable<IActiveBomPartChoice> AsActiveBom(this IEnumerable<IBomPartChoice> partChoices)
        {
            foreach (var item in partChoices)
            {
                yield return item.AsActiveBom();
            }
        }

    }
}
