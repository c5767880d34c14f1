/*
 * Trims newline characters from both ends, then splits on the platform newline, keeping inner
 * empty lines.
 */
using System;

namespace SchLibGenerationTool.Import
{
    public static class SplitHelper
    {
        public static string[] SplitIntoLines(this string text) =>
         text.Trim(Environment.NewLine.ToCharArray())
              .Split(new[] { Environment.NewLine }, StringSplitOptions.None);
    }
}
