/*
 * Joins the distinct comments picked from a sequence into one string, e.g. "a", "b", "a" gives "a
 * ; b".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.Helpers
{
	internal class RuleCommentHelper
	{
		public static string GetDistinctCommentsAsString<T>(IEnumerable<T> source, Func<T, string> commentSelector)
		{
			var distinctComments = source.Select(commentSelector).Distinct();
			var comment = string.Join(" ; ", distinctComments);

			return comment;
		}
	}
}
