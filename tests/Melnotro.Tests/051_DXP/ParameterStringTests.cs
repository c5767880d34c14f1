/*
 * Checks DXP's helpers for parameter strings that hold name=value entries separated by '|',
 * together with the reversed revision-id string and notification prefix matching.
 */
using System;
using System.Collections.Generic;
using DXP;
using Melnotro.Tests.GalroZo;
using Rt_EDMS;
using Xunit;

namespace Melnotro.Tests.Dxp
{
    public class ParameterStringTests
    {
        [Fact]
        public void GetParamterValueSplitsOnBothSeparatorsAndMatchesNamesIgnoringCase()
        {
            string value = null;
            // Names are matched ignoring case, so "b" finds "B=2".
            Assert.True(Utils.GetParamterValue("A=1|B=2", "b", ref value));
            Assert.Equal("2", value);

            // A name as the last token is found with an empty value.
            Assert.True(Utils.GetParamterValue("A=1|Flag", "Flag", ref value));
            Assert.Equal(string.Empty, value);

            value = "kept";
            Assert.False(Utils.GetParamterValue("A=1", "C", ref value));
            Assert.False(Utils.GetParamterValue(string.Empty, "A", ref value));
            // A failed lookup, including one on an empty string, leaves the ref value as it was.
            Assert.Equal("kept", value);
        }

        [Fact]
        public void SetParamterValueAppendsPairsAndIgnoresAnEmptyName()
        {
            string result = string.Empty;
            Utils.SetParamterValue(ref result, "Title", "X");
            Utils.SetParamterValue(ref result, "Icon", null);
            Utils.SetParamterValue(ref result, string.Empty, "ignored");
            // A null value is written with nothing after its '='; an empty name adds neither an
            // entry nor a separator.
            Assert.Equal("Title=X|Icon=", result);
        }

        [Fact]
        public void ParameterListParsesEntriesAndWritesThemBackInOrder()
        {
            // Only the first '=' splits an entry, so Path's value is "a=b". Flag has no '=', and
            // name and NAME are duplicates that differ only in case.
            var list = new ParameterList("Path=a=b|Flag|name=first|NAME=second|Num=-1");

            Assert.Equal("a=b", list.GetParameterValue("path"));
            // Of the two entries that match ignoring case, the lookup returns the first one's
            // value.
            Assert.Equal("first", list.GetParameterValue("Name"));
            Assert.Equal(string.Empty, list.FindParameter("Flag").Value);
            // With a bool default, the text "-1" is expected to be read as true.
            Assert.True(list.GetParameterValueDef("Num", false));
            Assert.Equal("fallback", list.GetParameterValueDef("Missing", "fallback"));

            list.AddOrReplaceParameter("Name", "third");
            list.RemoveParameter("Flag");
            // The replace changes the first matching entry, keeping its spelling and position, and
            // leaves NAME untouched.
            Assert.Equal("Path=a=b|name=third|NAME=second|Num=-1", list.ToString());
        }

        [Fact]
        public void TheSecondReversedRevisionStringIsItsThirdAndSecondLastLevels()
        {
            // The levels are stored with the last level first: index 0 is 14002.
            var levels = new[] { "14002", "24", "3", "6" }; // 6.3.24.14002
            var revision = HostObject.Of<IULB_ItemRevision>(new Dictionary<string, Func<object[], object>>
            {
                ["GetRevisionIdLevelCount"] = _ => 4,
                ["GetRevisionIdLevel"] = a => levels[(int)a[0]],
                ["GetRevisionIdSeparatorCount"] = _ => 3,
                ["GetRevisionIdSeparator"] = _ => ".",
            });

            // Reverse_2 takes the third-last and second-last levels, "3" and "24", and joins them
            // with the separator into "3.24".
            Assert.Equal("3.24", Edms.EvaluateEDM_SpecialString(null, revision, TEDM_SpecialString.sspRevisionID_Reverse_2));
        }

        [Fact]
        public void ANotificationStartsFromAPrefixFollowedByADot()
        {
            Assert.True(Utils.NotificationStartsFrom("Project.Opened", "Project"));
            Assert.True(Utils.NotificationStartsFrom("Project", "Project"));
            // A prefix matches the whole name, or the name's start when a '.' follows it;
            // "ProjectOpened" has no dot after the prefix, so it does not match.
            Assert.False(Utils.NotificationStartsFrom("ProjectOpened", "Project"));
        }
    }
}
