/*
 * Checks small helpers through their public results. Component kinds are parsed from names and
 * integers, with defaults and errors. Dictionary extensions ignore a second add and tell an absent
 * key from a stored null. A recording robot manager captures the ids that a modify scope and the
 * broadcast helpers send. Enum switches map reference types to workspace ids and icon names, and
 * enum members to display text. The tests are independent: only the recording manager keeps state,
 * its Sent list, in call order.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Edp.Interfaces.RT_WorkspaceHelpers;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using RT_PCB;
using RT_Workspace;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.RTPCB
{
    /// <summary>
    /// The part's helper classes: component-kind parsing, dictionary extensions, robot-manager
    /// messages and the enum name/id switches.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void ComponentKindParsesNamesCaseInsensitivelyAndRejectsUnknownOnes()
        {
            // The spaced upper-case name is accepted, and 6 gives Jumper; an unknown name or an
            // integer such as 12 throws FormatException instead of returning a kind.
            Assert.Equal(TComponentKind.eComponentKind_NetTie_NoBOM, TComponentKindHelper.ParseFromString("NET TIE"));
            Assert.Equal(TComponentKind.eComponentKind_Jumper, TComponentKindHelper.ParseFromInteger(6));
            Assert.Throws<FormatException>(() => TComponentKindHelper.ParseFromString("Resistor"));
            Assert.Throws<FormatException>(() => TComponentKindHelper.ParseFromInteger(12));
            // The Def variants return a fallback instead of throwing: null text gives the passed
            // default, and -1 with no default given yields Standard.
            Assert.Equal(TComponentKind.eComponentKind_Graphical, TComponentKindHelper.ParseFromStringDef(null, TComponentKind.eComponentKind_Graphical));
            Assert.Equal(TComponentKind.eComponentKind_Standard, TComponentKindHelper.ParseFromIntegerDef(-1));
        }

        /// <summary>
        /// Each kind up to Jumper goes through ToString and back through ParseFromString. The &lt;=
        /// comparison on the enum's values is what bounds the check, so it depends on the members'
        /// order.
        /// </summary>
        [Fact]
        public void EveryComponentKindHasANameThatParsesBackToIt()
        {
            // The kinds past Jumper (141's and 167's) have no name in the first commit's table (README, parts 141, 167).
            foreach (TComponentKind kind in Enum.GetValues(typeof(TComponentKind)))
                if (kind <= TComponentKind.eComponentKind_Jumper)
                    Assert.Equal(kind, TComponentKindHelper.ParseFromString(TComponentKindHelper.ToString(kind)));
        }

        [Fact]
        public void DictionaryExtensionsKeepTheFirstValueAndTellMissingFromNull()
        {
            // Key 1 holds a stored null so the test can tell it apart from key 3, which is absent.
            var map = new Dictionary<int, string> { { 1, null } };
            map.AddIgnoreDuplicate(2, "first");
            // A second add for an existing key neither replaces the value nor throws, so key 2
            // keeps "first".
            map.AddIgnoreDuplicate(2, "second");
            Assert.Equal("first", map[2]);
            // A missing key gives string.Empty, while a present key whose value is null gives back
            // null.
            Assert.Equal(string.Empty, map.GetValueOrEmpty(3));
            Assert.Null(map.GetValueOrEmpty(1));

            var objects = new Dictionary<int, object> { { 1, "text" }, { 2, 42 } };
            // Success needs both a present key and a value of the requested type. The stored 42
            // fails as a string and leaves the out value null, the same outcome as the absent key
            // 3.
            Assert.True(objects.TryGetValueOfType(1, out string text));
            Assert.Equal("text", text);
            Assert.False(objects.TryGetValueOfType(2, out string notText));
            Assert.Null(notText);
            Assert.False(objects.TryGetValueOfType(3, out string absent));
        }

        /// <summary>
        /// Records every SendMessage call in order as a tuple, so tests can check ids, source and
        /// data; the other members do nothing.
        /// </summary>
        private sealed class RecordingRobotManager : IRobotManager
        {
            public readonly List<(object Source, object Destination, ushort Id, object Data)> Sent = new();
            public void SendMessage(object argSource, object argDestination, ushort argMessageID, object argMessageData)
                => Sent.Add((argSource, argDestination, argMessageID, argMessageData));
            public object GetStateRobotByName(string argName) => null;
            public void BeginUpdate() { }
            public void EndUpdate() { }
            public void SetState_Default() { }
        }

        [Fact]
        public void ModifyScopeSendsBeginThenEndWithTheSameSource()
        {
            var manager = new RecordingRobotManager();
            var source = new object();
            // Creating the scope sends one message at once, shown by Assert.Single inside the
            // using; disposing it sends the second, giving ids 2 then 3.
            using (manager.CreateBroadcastModifyScope(source))
                Assert.Single(manager.Sent);
            Assert.Equal(new ushort[] { 2, 3 }, manager.Sent.ConvertAll(m => m.Id));
            Assert.All(manager.Sent, m => Assert.Same(source, m.Source));
            // Both messages carry IntPtr.Zero boxed as data, so Assert.Equal compares values
            // rather than references.
            Assert.All(manager.Sent, m => Assert.Equal(IntPtr.Zero, m.Data));

            // Cancel sends id 5 with the source, and process start sends id 8 with a null source.
            // They land at indexes 2 and 3, after the scope's two messages.
            manager.BroadcastCancelModifyMessage(source);
            manager.BroadcastProcessStartMessage();
            Assert.Equal((ushort)5, manager.Sent[2].Id);
            Assert.Equal((ushort)8, manager.Sent[3].Id);
            Assert.Null(manager.Sent[3].Source);

            // A scope over a null manager is disposed without throwing, whereas the broadcast
            // extension on a null manager throws ArgumentNullException.
            new BroadcastModifyScope(null, source).Dispose();
            Assert.Throws<ArgumentNullException>(() => ((IRobotManager)null).BroadcastProcessEndMessage());
        }

        [Fact]
        public void ReferenceTypesMapToSharedWorkspaceIdsAndIcons()
        {
            // Bundle and Covering reuse the net and braid ids, and None maps to the abstract
            // object id. None has no icon, though, and an out-of-range value such as 99 throws.
            Assert.Equal(TWorkspaceObjectId.eIdNet, ReferenceObjectType.Bundle.ToWorkspaceObjectId());
            Assert.Equal(TWorkspaceObjectId.eIdBraid, ReferenceObjectType.Covering.ToWorkspaceObjectId());
            Assert.Equal(TWorkspaceObjectId.eIdAbstractObject, ReferenceObjectType.None.ToWorkspaceObjectId());
            Assert.Equal("ComponentImage", ReferenceObjectType.HarnessPart.IconName());
            Assert.Throws<ArgumentOutOfRangeException>(() => ReferenceObjectType.None.IconName());
            Assert.Throws<ArgumentOutOfRangeException>(() => ((ReferenceObjectType)99).ToWorkspaceObjectId());
        }

        [Fact]
        public void DisplayValuesNameListedMembersAndGiveNullForOthers()
        {
            // Display text is not always the member name: SheetCount shows as SheetTotal. Value 3,
            // which has no listed member, gives null rather than throwing.
            Assert.Equal("User defined", TSystemParameterKind.eSystemParameter_UserDefined.DisplayValue());
            Assert.Equal("SheetTotal", TSystemParameterKind.eSystemParameter_SheetCount.DisplayValue());
            Assert.Equal("Preferred", TRoutingDiffPairGapMode.eRoutingDiffPairGap_Preferred.DisplayValue());
            Assert.Null(((TRoutingDiffPairGapMode)3).DisplayValue());
        }
    }
}
