/*
 * Exposes a linked property document item through the Rt_SystemDesign ILinkedPropertySource
 * interface. Getters read the item's fields and fall back to defaults when no item is attached.
 * Each setter routes its change through the base adapter's ExecutePropertyChangeCommand instead of
 * writing fields directly, and does nothing without an item. Font style, color and position values
 * are translated between the interface's types and the designer's types by FontStyleConverter,
 * ColorConverter and PositionConverter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Commands.CommandFrameworks;
using Melnotro.Designer.SystemDesign.UI.Commands.Messaging.Graphical;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Infrastructure.Helpers;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public class LinkedPropertySourceAdapter<THost, TSource> : DrawingObjectSupplementalAdapter<LinkedPropertyDocumentItem>, Rt_SystemDesign.ILinkedPropertySource where THost : DrawingDocumentItem where TSource : class
    {
        /// <summary>
        /// Built with a null property, so the base host and HostItem are null, every getter returns
        /// its default and every setter does nothing.
        /// </summary>
        public static LinkedPropertySourceAdapter<THost, TSource> EmptyAdapter { get; } = new LinkedPropertySourceAdapter<THost, TSource>(null);

        protected THost HostItem { get; set; }

        public LinkedPropertySourceAdapter(LinkedPropertyDocumentItem property) : base(property?.Parent as ItemsHostDrawingDocumentItem)
        {
            // Casting through object lets the parent convert to the generic THost; a parent of
            // another type throws InvalidCastException, while a null property yields null.
            HostItem = (THost)(object)property?.Parent;
            Property= property;
        }

        public LinkedPropertyDocumentItem Property { get; }

        public Rt_SystemDesign.FontStyle GetFontStyle()
        {
            // A missing font and a missing color each fall back to their own rendering default,
            // independently of one another.
            return FontStyleConverter.ConvertTo(Property?.Font ?? RenderingDefaults.DefaultFontStyle, Property?.Color ?? RenderingDefaults.DefaultFontColor);
        }

        public TSource CustomSource { get; set; }

        public Expression<Func<TSource, string>> SourceCustomSetExpression {  get; set; }

        public Rt_SystemDesign.Position GetPosition()
        {
            // Precision falls back to 3 when the document or its options are absent; without a
            // property the default Position is returned.
            return Property != null ?PositionConverter.ConvertTo(this.Property.Location, Property.Autoposition, Property.Document?.DocumentOptions?.PrimaryTolerancePrecision ?? 3) : default;
        }

        public string GetValue()
        {
            return Property?.Value;
        }

        public bool GetVisible()
        {
            // Reports hidden when no property is attached.
            return Property?.IsVisible ?? false;
        }
        public bool GetShowPropertyName()
        {
            return Property?.ShowPropertyName ?? false;
        }

        public void SetShowPropertyName(bool show)
        {
            if (Property != null)
            {
                this.ExecutePropertyChangeCommand<bool>(Property, item => item.ShowPropertyName, show, DrawingDocumentItemType.LinkedProperty);
            }
        }

        public bool GetLockPropertyValue()
        {
            return Property?.LockPropertyValue ?? false;
        }

        public void SetLockPropertyValue(bool @lock)
        {
            if (Property != null)
            {
                this.ExecutePropertyChangeCommand<bool>(Property, item => item.LockPropertyValue, @lock, DrawingDocumentItemType.LinkedProperty);
            }
        }
        public void SetFontStyle(Rt_SystemDesign.FontStyle fontStyle)
        {
            if (Property != null)
            {
                // Font and color are applied as two separate commands, and only the second passes
                // the LinkedProperty item type.
                this.ExecutePropertyChangeCommand<UI.Graphics.Font.FontStyle>(Property, item => item.PropertyFont, FontStyleConverter.ConvertFrom(fontStyle), null);
                this.ExecutePropertyChangeCommand<System.Windows.Media.Color>(Property, item => item.Color, ColorConverter.ConvertFrom(fontStyle.Color), DrawingDocumentItemType.LinkedProperty);
            }
        }

        public void SetPosition(Rt_SystemDesign.Position position)
        {
            if (Property != null)
            {
                // The offset is the requested position minus the current observable point, so a
                // request of (10,5) against a point at (4,2) gives (6,3).
                var offset = new System.Windows.Vector(position.X - Property.ObservablePoint.X,position.Y - Property.ObservablePoint.Y);
                var property = Property;

                ExecutePropertyChangeCommand(builder => 
                {
                    builder.AddPropertyChangeCommand(property, p => p.Offset, offset);

                    // Autoposition is switched on, with Order reset to 0, only when it was off and
                    // the request asks for it; every other combination writes false.
                    if(!Property.Autoposition && position.Autoposition)
                    {
                        builder.AddPropertyChangeCommand(property, p => p.Autoposition, true);
                        builder.AddPropertyChangeCommand(property, p => p.Order, 0);
                    }
                    else
                    { 
                        builder.AddPropertyChangeCommand(property, p => p.Autoposition, false);
                    }
                    // The redraw is queued in the same builder, after the property changes it
                    // depends on.
                    builder.AddInvalidateVisualCommand(property);
                });
            }
        }

        public void SetValue(string value)
        {
            if (Property != null)
            {
                // CustomSource, when set, takes precedence over the item's own source.
                object source = (object)CustomSource ?? Property.GetSource();
                // Unless an explicit expression is set, one is built from PropertyValuePath
                // against the source; a source that is not a TSource makes the cast throw.
                var expression = SourceCustomSetExpression ?? ExpressionHelper.ToExpression<TSource, string>(Property.PropertyValuePath, (TSource)source);

                // Module entry parents change their designator through a dedicated builder step
                // rather than a plain property change.
                if (Property.Parent is ModuleEntryDocumentItem moduleEntry)
                {
                    ExecutePropertyChangeCommand(builder => 
                    {
                        builder.ChangeModuleEntryDesignator(moduleEntry, (TSource)source, expression, value);
                    });
                }
                else
                {
                    this.ExecutePropertyChangeCommand((TSource)source, expression, value, DrawingDocumentItemType.LinkedProperty);

                    // When the source is an entry of a harness connection, the harness definition
                    // is rebuilt after the value changes and the current page is redrawn.
                    if (source is Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections.ConnectionEntry entry 
                        && entry.Connection is Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections.HarnessConnection harnessConnection)
                    {
                        harnessConnection.UpdateDefinition(this.PropertyCommandService);
                        this.Document.CurrentPage.InvalidateVisual();
                    }
                }
                
            }
        }

        public void SetVisible(bool visible)
        {
            if (Property != null)
            {
                // Visibility changes are recorded as LinkedProperty item changes.
                this.ExecutePropertyChangeCommand<bool>(Property, item => item.IsVisible, visible, DrawingDocumentItemType.LinkedProperty);
            }
        }

        public Rt_SystemDesign.IFontDrawingPrimitive GetPrimitiveFont()
        {
            var service = new FontDrawingAdapter(this.Property);
            // Imports are satisfied on the new font adapter before it is handed back, so its
            // dependencies are available to the caller.
            this.ComponentCompositionService.SatisfyImportsOnce(service);
            return service;
        }
    }
}
