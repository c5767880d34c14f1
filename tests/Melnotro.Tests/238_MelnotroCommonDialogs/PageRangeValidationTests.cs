using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Validation;
using Melnotro.Common.Dialogs.Properties;
using Xunit;

namespace Melnotro.Tests.CommonDialogs
{
    /// <summary>
    /// Part 238: the print settings' page range rules, as the printer block's pages carry them: the
    /// start page at most the stop page, the stop page at least the start page and at most the page
    /// count, each a whole number from 1, with the dialog's texts. (The view models' repository
    /// names WPF's Window, which Mono's runtime does not have.)
    /// </summary>
    public class PageRangeValidationTests
    {
        private sealed class PageRange
        {
            [LessOrEqualThanTo(nameof(StopPage))]
            [ShouldBePositiveInteger]
            public int StartPage { get; set; }

            [LessOrEqualThanPageCount(nameof(PageCount))]
            [MoreOrEqualThan(nameof(StartPage))]
            [ShouldBePositiveInteger]
            public int StopPage { get; set; }

            public int PageCount { get; set; } = 10;
        }

        private static string[] Errors(PageRange range, string property)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateProperty(typeof(PageRange).GetProperty(property).GetValue(range), new ValidationContext(range) { MemberName = property }, results);
            return results.Select(r => r.ErrorMessage).ToArray();
        }

        [Theory]
        [InlineData(1, 10, 0, 0)]
        [InlineData(3, 3, 0, 0)]
        [InlineData(4, 3, 1, 0)]
        [InlineData(1, 11, 0, 2)]
        [InlineData(0, 5, 3, 0)]
        public void Range_ends_are_checked_against_each_other_and_the_page_count(int start, int stop, int startError, int stopError)
        {
            var messages = new[]
            {
                null,
                Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualTo,
                Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeLessOrEqualPageCount,
                Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeInteger,
            };
            var range = new PageRange { StartPage = start, StopPage = stop };

            Assert.Equal(startError == 0 ? new string[0] : new[] { messages[startError] }, Errors(range, nameof(PageRange.StartPage)));
            var stopExpected = stopError == 0 ? (stop < start ? new[] { Resources.PrintPreviewDialog_PrintersSettings_ValueShouldBeMoreOrEqual } : new string[0]) : new[] { messages[stopError] };
            Assert.Equal(stopExpected, Errors(range, nameof(PageRange.StopPage)));
            Assert.All(messages.Skip(1), m => Assert.False(string.IsNullOrEmpty(m)));
        }
    }
}
