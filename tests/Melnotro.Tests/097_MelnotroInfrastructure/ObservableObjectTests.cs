/*
 * Checks that SetAndNotify assigns the field and raises PropertyChanged only when the value
 * differs, naming the calling property unless a name is passed.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Data;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class ObservableObjectTests
    {
        private sealed class Item : ObservableObject
        {
            private int width;
            public int Width { get => width; set => SetAndNotify(ref width, value); }
            /// <summary>
            /// Shares the width field with Width but passes Other as the name, to show an explicit
            /// name wins over the caller's.
            /// </summary>
            public int Left { get => width; set => SetAndNotify(ref width, value, "Other"); }
        }

        [Fact]
        public void SetAndNotify_raises_only_on_a_change_with_the_caller_or_given_name()
        {
            var item = new Item();
            var raised = new List<string>();
            item.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            item.Width = 3;
            // Same value as before, so no event is raised.
            item.Width = 3;
            item.Left = 4;

            Assert.Equal(new[] { "Width", "Other" }, raised);
            // Left wrote the shared field, so Width now reads 4.
            Assert.Equal(4, item.Width);
        }
    }
}
