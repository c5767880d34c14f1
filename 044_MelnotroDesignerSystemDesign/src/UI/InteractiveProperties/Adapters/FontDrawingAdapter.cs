/*
 * Reads and edits the font of a drawing document item through its IFontStyleHolder interface. Each
 * getter reads the holder's font and falls back to a fixed default when the item is not a holder
 * or has no font. Each setter returns early when the value equals its getter. Otherwise it asks
 * FontStyleConverter for a new FontStyle built from the current one with one aspect changed, then
 * issues a property-change command that replaces the item's Font. The colour setter works
 * differently: it queues changes to Font and Color plus a visual invalidation, and runs them
 * together.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Collections;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Dxp.Interfaces;
using Melnotro.Infrastructure.Commands;
using Melnotro.Infrastructure.Messaging;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
    public class FontDrawingAdapter : ChangeableObjectAdapter, IFontDrawingPrimitive
    {
        /// <summary>
        /// Shared instance with no document and no host, so its getters return their defaults.
        /// </summary>
        public static FontDrawingAdapter EmptyAdapter { get; } = new FontDrawingAdapter();

        /// <summary>
        /// Stops later instance creation
        /// </summary>
        private FontDrawingAdapter() : base(null)
        {
        }

        /// <summary>
        /// documentItem.Document is read in the initializer, so a null item throws here.
        /// </summary>
        public FontDrawingAdapter(DrawingDocumentItem documentItem) : base(documentItem.Document)
        {
            host = documentItem;
        }

        private readonly DrawingDocumentItem host;

        /// <summary>
        /// Null when the item does not implement IFontStyleHolder.
        /// </summary>
        public IFontStyleHolder FontStyleHolder =>  host as IFontStyleHolder;

        public string GetFontName()
        {
            return FontStyleHolder?.Font?.FamilyName ?? "Times New Roman";
        }

        public void SetFontName(string value)
        {
            if (value != GetFontName())
            {
                // The current font may be null; only the new family name is given to the
                // converter.
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, value);
                // The cast inside the expression means the item must implement IFontStyleHolder
                // for the command to set Font.
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }

        public double GetFontSize()
        {
            return FontStyleHolder?.Font?.Size ?? 14d;
        }

        public void SetFontSize(double value)
        {
            // Exact double comparison: 14 and 14.0000001 count as different and issue a command.
            if (value != GetFontSize())
            {
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, fontSize: value);
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }

        public uint GetFontColor()
        {
            // Reads the holder's Color, not the font's, and packs Transparent when there is no
            // holder.
            return ColorConverter.ConvertTo(FontStyleHolder?.Color ?? System.Windows.Media.Colors.Transparent);
        }

        public void SetFontColor(uint value)
        {
            if (value != GetFontColor())
            {
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, color: value);
                // Font and Color are both written with the same colour, so that the holder's
                // Color, which GetFontColor reads, matches the new font.
                CommandBuilder.AddPropertyChangeCommand(host, item => ((IFontStyleHolder)item).Font, font);
                CommandBuilder.AddPropertyChangeCommand(host, item => ((IFontStyleHolder)item).Color, font.Color);
                // The invalidation is queued after both changes, and ExecuteContext runs the three
                // queued commands together.
                CommandBuilder.AddInvalidateVisualCommand(host);
                CommandBuilder.ExecuteContext();
            }
        }

        public bool GetFontBold()
        {
            // False when there is no holder or no font; otherwise the Bold flag of Decorations.
            return FontStyleHolder?.Font?.Decorations.HasFlag(FontDecorationFlags.Bold) ?? false;
        }

        public void SetFontBold(bool value)
        {
            if (value != GetFontBold())
            {
                // Only Bold is set; the other flags stay null in the decoration passed to the
                // converter.
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, decoration: new FontDecorationAdapter
                {
                    Bold = value
                });
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }

        public bool GetFontItalic()
        {
            return FontStyleHolder?.Font?.Decorations.HasFlag(FontDecorationFlags.Italic) ?? false;
        }

        public void SetFontItalic(bool value)
        {
            if (value != GetFontItalic())
            {
                // Same pattern, with only Italic set.
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, decoration: new FontDecorationAdapter
                {
                    Italic = value
                });
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }

        public bool GetFontStrikeOut()
        {
            return FontStyleHolder?.Font?.Decorations.HasFlag(FontDecorationFlags.StrikeOut) ?? false;
        }

        public void SetFontStrikeOut(bool value)
        {
            if (value != GetFontStrikeOut())
            {
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, decoration: new FontDecorationAdapter
                {
                    StrikeOut = value
                });
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }

        public bool GetFontUnderline()
        {
            return FontStyleHolder?.Font?.Decorations.HasFlag(FontDecorationFlags.Underline) ?? false;
        }

        public void SetFontUnderline(bool value)
        {
            if (value != GetFontUnderline())
            {
                // Only Underline is passed.
                FontStyle font = FontStyleConverter.ConvertFrom(FontStyleHolder?.Font, decoration: new FontDecorationAdapter
                {
                    Underline = value
                });
                Expression<Func<DrawingDocumentItem, FontStyle>> expression = documentItem => ((IFontStyleHolder)documentItem).Font;
                ExecutePropertyChangeCommand(host, expression, font);
            }
        }
    }
}
