/*
 * Describes schematic fonts to the shared object comparison framework: how a font is named and
 * shown, and which of its values are compared as properties. A font is identified by its name and
 * has no handle. The comparer is built by SchComparer and shares its comparison context with the
 * other comparers.
 */
using System.Collections.Generic;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Implementation;
using TeldeZa.Contracts.Matching;
using TeldeZa.Sch.FontManagement;
using TeldeZa.Sch.Properties;
using Rt_Schematic;

namespace TeldeZa.Sch
{
    internal class FontComparer : ObjectComparer<Font>
    {
        public FontComparer(SchComparer schComparer, IComparisonContext context)
            : base(schComparer, context, true)
        {
        }

        /// <summary>
        /// For a font named Arial this yields "Font Arial".
        /// </summary>
        protected override string GetDisplayText(Font obj)
        {
            return "Font " + obj.FontName;
        }

        protected override string GetName(Font obj)
        {
            return (obj.FontName);
        }

        protected override string GetHandle(Font obj)
        {
            return null;
        }

        protected override string GetKind(Font obj)
        {
            return "Font";
        }

        protected override IEnumerable<MatchingMethodsProvider<Font>.MatchingMethod> GetMatchingMethods()
        {
            return null;
        }

        public override void RegisterProperties()
        {
            // Base properties are registered first, then the seven font values in this order.
            base.RegisterProperties();

            RegisterProperty(nameof(Font.Size), obj => obj.Size);
            RegisterProperty(nameof(Font.Rotation), obj => obj.Rotation);
            RegisterProperty(nameof(Font.Underline), obj => obj.Underline);
            RegisterProperty(nameof(Font.Italic), obj => obj.Italic);
            RegisterProperty(nameof(Font.Bold), obj => obj.Bold);
            // The property is registered under the literal "StrikeOut" while the member is
            // Strikeout, so the reported name differs in case from the member name.
            RegisterProperty("StrikeOut", obj => obj.Strikeout);
            RegisterProperty(nameof(Font.FontName), obj => obj.FontName);
        }
    }
}
