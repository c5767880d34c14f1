/*
 * Defines ComponentResourceKey values, keyed by this type plus a name, for looking up two drag
 * data templates and an image resource in WPF theme dictionaries.
 */
using System.Windows;

namespace Melnotro.Edp.SupplyChain.MelreRen.Themes
{
    public static class PartResourceKeys
    {
        public static readonly ComponentResourceKey LocationDragDataTemplateKey =
            new ComponentResourceKey(typeof(PartResourceKeys), "LocationDragDataTemplateKey");

        public static readonly ComponentResourceKey CurrencyDragDataTemplateKey =
            new ComponentResourceKey(typeof(PartResourceKeys), "CurrencyDragDataTemplateKey");

        public static readonly ComponentResourceKey ImagePreferredKey =
            new ComponentResourceKey(typeof(PartResourceKeys), "ImagePreferredKey");
    }
}
