/*
 * Tests ObservableHashedList, a list that also indexes its items by a key drawn from each item,
 * here a layer's Guid. Lookups by key and by position stay in step through adds, removals and
 * moves, and each change is raised through CollectionChanged. It also checks a read-only view of
 * the same list typed to an interface, and an ObservableDictionary that reports adds, replacements
 * and removals.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class HashedCollectionTests
    {
        private interface INamed
        {
            string Name { get; }
        }

        private class Layer : INamed
        {
            public Layer(Guid id, string name)
            {
                Id = id;
                Name = name;
            }

            public Guid Id { get; }
            public string Name { get; }
        }

        private static (ObservableHashedList<Guid, Layer>, Layer[]) ThreeLayers()
        {
            var layers = new[] { new Layer(Guid.NewGuid(), "Top"), new Layer(Guid.NewGuid(), "Core"), new Layer(Guid.NewGuid(), "Bottom") };
            // The key selector takes each layer's Id; the list keeps the given order Top, Core,
            // Bottom.
            return (new ObservableHashedList<Guid, Layer>(l => l.Id, layers), layers);
        }

        [Fact]
        public void Items_are_found_by_key_and_a_second_item_with_the_same_key_is_refused()
        {
            var (list, layers) = ThreeLayers();

            Assert.Same(layers[1], list.GetByKey(layers[1].Id));
            Assert.Equal(2, list.IndexByKey(layers[2].Id));
            Assert.Equal(-1, list.IndexByKey(Guid.NewGuid()));
            // Dictionary exposes the key index; its GetOrDefault gives null for an unknown key,
            // whereas GetByKey throws.
            Assert.Null(list.Dictionary.GetOrDefault(Guid.NewGuid()));
            Assert.Throws<KeyNotFoundException>(() => list.GetByKey(Guid.NewGuid()));
            // A second item with an existing key is refused with ArgumentException, even though it
            // is a different object.
            Assert.Throws<ArgumentException>(() => list.Add(new Layer(layers[0].Id, "Copy")));

            // RemoveByKey removes from both the index and the list, so the remaining names close
            // up to Core, Bottom.
            Assert.True(list.RemoveByKey(layers[0].Id));
            Assert.False(list.ContainsKey(layers[0].Id));
            Assert.Equal(new[] { "Core", "Bottom" }, list.Select(l => l.Name));
        }

        [Fact]
        public void Remove_all_removes_the_matching_items_one_by_one_and_get_or_default_falls_back()
        {
            var (list, layers) = ThreeLayers();
            var removedNames = new List<string>();
            // RemoveAll raises one event per item, in list order, which gives Top then Bottom.
            list.CollectionChanged += (s, e) => removedNames.AddRange(e.OldItems.Cast<Layer>().Select(l => l.Name));

            // Returns how many were removed: Top and Bottom match.
            Assert.Equal(2, list.RemoveAll(l => l.Name != "Core"));

            Assert.Equal(new[] { "Top", "Bottom" }, removedNames);
            // The indexer takes a key, not a position.
            Assert.Same(layers[1], list[layers[1].Id]);
            Assert.Null(list.GetOrDefault(layers[0].Id));
            Assert.Same(layers[1], ((IReadOnlyHashedCollection<Guid, Layer>)list).GetOrDefault(layers[1].Id));
        }

        [Fact]
        public void Move_by_key_places_the_item_before_or_after_the_reference_and_reports_the_move()
        {
            var (list, layers) = ThreeLayers();
            var events = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => events.Add(e);

            // Top at index 0 goes after Bottom at 2: taken out of 0 it lands at 2, reported as a
            // single Move from 0 to 2.
            Assert.True(list.Move(layers[0].Id, layers[2].Id, insertBefore: false));
            Assert.Equal(new[] { "Core", "Bottom", "Top" }, list.Select(l => l.Name));
            Assert.Equal((NotifyCollectionChangedAction.Move, 0, 2),
                (events.Single().Action, events.Single().OldStartingIndex, events.Single().NewStartingIndex));

            // Top goes back before Core, from index 2 to 0, which restores the first order.
            Assert.True(list.Move(layers[0].Id, layers[1].Id, insertBefore: true));
            Assert.Equal(new[] { "Top", "Core", "Bottom" }, list.Select(l => l.Name));

            // Top already stands before Core, so nothing moves and false comes back with no event;
            // an unknown key does the same, leaving two events.
            Assert.False(list.Move(layers[0].Id, layers[1].Id, insertBefore: true));
            Assert.False(list.Move(Guid.NewGuid(), layers[1].Id, insertBefore: true));
            Assert.Equal(2, events.Count);
        }

        [Fact]
        public void A_generalized_view_follows_the_list_it_shows()
        {
            var (list, layers) = ThreeLayers();
            // The view shows the items as INamed, keeps their Guid keys, and follows later changes
            // to the list.
            var view = list.AsGeneralizedReadOnlyHashedList<Guid, Layer, INamed>();

            list.RemoveByKey(layers[1].Id);

            Assert.Equal(new[] { "Top", "Bottom" }, view.Select(n => n.Name));
            // IndexOf takes the layer itself; Bottom stands at 1 after Core's removal.
            Assert.Equal(1, view.IndexOf(layers[2]));
            Assert.True(view.Dictionary.TryGetValue(layers[2].Id, out var named));
            Assert.Equal("Bottom", named.Name);
        }

        [Fact]
        public void An_observable_dictionary_reports_adds_and_replacements_but_not_an_unchanged_value()
        {
            // Keys ignore case, so all three writes below hit the same entry.
            var dictionary = new ObservableDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var actions = new List<DictionaryChangedAction>();
            dictionary.DictionaryChanged += (s, e) => actions.Add(e.Action);

            dictionary["Thickness"] = 1.0;
            dictionary["THICKNESS"] = 2.0;
            // Writing the value already stored raises nothing, which is why only one Replace
            // shows.
            dictionary["thickness"] = 2.0;
            // The removal finds the entry although it was last written under a different case.
            dictionary.Remove("Thickness");

            Assert.Equal("Add Replace Remove", string.Join(" ", actions));
        }
    }
}
