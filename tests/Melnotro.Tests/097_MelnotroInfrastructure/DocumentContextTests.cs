/*
 * Tests property changes made through commands. A PropertyCommandService makes a command for one
 * property once the ValidationService accepts the new value, and a DocumentContext's command
 * context runs it with undo, redo and transactions. Listeners are added per object, so each change
 * message reaches only the listeners of the changed object. Further tests cover property sets that
 * store, compare and restore values, and accessors that read one property as two types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Messaging.Implementation;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Implementation;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class DocumentContextTests
    {
        public class Layer
        {
            public string Name { get; set; }
            public double Thickness { get; set; }
            public List<string> Nets { get; set; }
        }

        /// <summary>
        /// Rejects zero and negatives; with throwException it raises an ArgumentException naming
        /// the property, otherwise it answers false.
        /// </summary>
        private class PositiveThickness : BasePropertyValidator<Layer, double>
        {
            public PositiveThickness(PropertyAccessor<Layer, double> accessor) : base(accessor) { }

            public override bool CanSetValue(Layer obj, double value, bool throwException)
            {
                if (value > 0)
                    return true;
                if (throwException)
                    throw new ArgumentException($"{PropertyName} must be positive.");
                return false;
            }
        }

        /// <summary>
        /// One accessor provider serves both validation and commands, so the Thickness validator
        /// added here is the one that GetCommand runs into.
        /// </summary>
        private static (PropertyCommandService, ValidationService) Services()
        {
            var accessors = new PropertyAccessorProvider();
            var validation = new ValidationService(accessors);
            validation.AddValidator(new PositiveThickness(accessors.GetAccessor<Layer, double>(l => l.Thickness)));
            return (new PropertyCommandService(accessors, validation), validation);
        }

        [Fact]
        public void A_committed_change_reaches_the_objects_listener_once_and_undo_restores_and_reports_it_inverted()
        {
            var (commands, _) = Services();
            // Each test builds its own context and messenger, so no listener from another test can
            // see its messages.
            var context = new DocumentContext(null, new Messenger());
            var layer = new Layer { Name = "Top", Thickness = 1 };
            var other = new Layer { Name = "Bottom", Thickness = 1 };
            var seen = new List<PropertyChangeValueInfo<double>>();
            // Added for layer only, so the change to layer is recorded while the listener on other
            // stays at zero.
            context.AddListener<IObjectPropertiesChangeMessage>(this, layer, m =>
                seen.AddRange(m.Changes.FindPropertyChanges("Thickness").Infos.Cast<PropertyChangeValueInfo<double>>()));
            var otherMessages = 0;
            context.AddListener<IObjectPropertiesChangeMessage>(this, other, m => otherMessages++);

            // Execute applies the command and keeps it for undo; the message carries old 1.0 and
            // new 2.5.
            context.CommandContext.Execute(commands.GetCommand(layer, 2.5, l => l.Thickness));

            Assert.Equal(2.5, layer.Thickness);
            Assert.Equal((1.0, 2.5), (seen.Single().OldValue, seen.Single().NewValue));
            Assert.True(context.CommandContext.CanUndo);

            seen.Clear();
            // Undo applies the inverse, so the listener sees old 2.5 and new 1.0, and the step
            // moves to the redo side.
            context.CommandContext.Undo();

            Assert.Equal(1, layer.Thickness);
            Assert.Equal((2.5, 1.0), (seen.Single().OldValue, seen.Single().NewValue));
            Assert.True(context.CommandContext.CanRedo);
            Assert.Equal(0, otherMessages);
        }

        [Fact]
        public void A_transaction_rolled_back_leaves_the_value_and_the_undo_history_as_they_were()
        {
            var (commands, _) = Services();
            var context = new DocumentContext(null, new Messenger());
            var layer = new Layer { Name = "Top", Thickness = 1 };

            // Inside the transaction the name becomes Core; rolling back restores Top and drops
            // the command, so nothing is left to undo.
            context.CommandContext.BeginTransaction();
            context.CommandContext.Execute(commands.GetCommand(layer, "Core", l => l.Name));
            context.CommandContext.RollbackTransaction();

            Assert.Equal("Top", layer.Name);
            Assert.False(context.CommandContext.CanUndo);
        }

        [Fact]
        public void A_failed_validation_reports_its_error_and_no_command_is_made()
        {
            var (commands, validation) = Services();
            var layer = new Layer { Thickness = 1 };

            // The validator's exception comes straight out of GetCommand, no command exists, and
            // the thickness stays 1.
            var error = Assert.Throws<ArgumentException>(() => commands.GetCommand(layer, -1.0, l => l.Thickness));

            Assert.Equal("Thickness must be positive.", error.Message);
            Assert.False(validation.CanSetValue(layer, -1.0, l => l.Thickness, false));
            // Name has no validator, so any value is accepted.
            Assert.True(validation.CanSetValue(layer, "any", l => l.Name, false));
            Assert.Equal(1, layer.Thickness);
        }

        [Fact]
        public void A_stored_list_differs_after_its_items_change_and_a_clone_restores_them()
        {
            var layer = new Layer { Nets = new List<string> { "GND" } };
            // Only Nets is traced; adding VCC later makes the set differ, so Store keeps its own
            // copy of the list's items, not just the list reference.
            var set = new PropertyAccessorProvider().CreatePropertySet<Layer>();
            set.Trace(l => l.Nets);
            set.Store(layer);
            var clone = set.Clone();

            layer.Nets.Add("VCC");

            Assert.False(set.EqualsWith(layer));
            // Applying the clone puts the stored GND-only list back, after which the original set
            // matches the layer again.
            clone.ApplyTo(layer);
            Assert.Equal(new[] { "GND" }, layer.Nets);
            Assert.True(set.EqualsWith(layer));
        }

        [Fact]
        public void One_property_can_be_read_through_accessors_of_two_property_types()
        {
            var accessors = new PropertyAccessorProvider();
            var layer = new Layer { Name = "Top" };

            Assert.Equal("Top", accessors.GetAccessor<Layer, string>(l => l.Name).GetValue(layer));
            // The same string property also reads through an accessor typed as object.
            Assert.Equal("Top", accessors.GetAccessor<Layer, object>(l => l.Name).GetValue(layer));
        }
    }
}
