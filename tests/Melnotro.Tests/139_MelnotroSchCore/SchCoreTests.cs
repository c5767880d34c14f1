/*
 * Checks three separate pieces of the schematic core: adding a constraints file to a project,
 * reading bus label ranges, and naming multi-part slots. The constraints test reaches the messages
 * panel through DXP.GlobalVars.Client, a static that every test shares. Dispose therefore sets it
 * back to null after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.Constraints.Server;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    /// <summary>
    /// Rules of the schematic core (139) its design model rests on: a bus label's range read into
    /// its signals (the bus kind the host's enum gives), and a multi-part component's slot names
    /// by the naming the preferences choose.
    /// </summary>
    public class SchCoreTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class instance after each test, so a client set by one test never
        /// reaches the next.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        [Fact]
        public void A_constraints_file_added_to_the_project_is_told_in_the_messages_panel_as_information()
        {
            var messages = new List<object[]>();
            // Each AddMessage call is recorded with its full argument array. The test reads index
            // 1 as the message text and index 6 as its image.
            var messagesManager = HostObject.Of<IDXPMessagesManager>(new Dictionary<string, Func<object[], object>> { ["AddMessage"] = a => { messages.Add(a); return null; } });
            var workspace = HostObject.Of<IDXPWorkSpace>(new Dictionary<string, Func<object[], object>> { ["DM_MessagesManager"] = a => messagesManager });
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>> { ["GetDXPWorkspace"] = a => workspace });
            var added = new List<string>();
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_AddSourceDocument"] = a => { added.Add((string)a[0]); return null; } });
            var file = Path.Combine(Path.GetTempPath(), "Constraints.xml");

            // AddToWorkspace must add the file to the project through DM_AddSourceDocument and
            // post exactly one message. The message names only the file name, not its folder.
            new ConstraintsesXmlServerDocument(null, "CONSTRAINTSXML", file).AddToWorkspace(project);

            Assert.Equal(new[] { file }, added);
            var message = Assert.Single(messages);
            Assert.Equal("Schematic Constraint file Constraints.xml has been added to the project.", message[1]);
            // The host's information image (the no-report level's).
            Assert.Equal(71, message[6]);
        }

        [Fact]
        public void BusLabelsGiveTheirSignalsInTheirOrderAndOtherLabelsOnlyThemselves()
        {
            // A descending range is expanded from 7 down to 4, which gives four signals in that
            // order.
            var descending = BusSignals.Create("DATA[7..4]");
            Assert.True(descending.IsBusSignalsLabel());
            Assert.Equal(4, descending.Count());
            Assert.Equal(new[] { "DATA7", "DATA6", "DATA5", "DATA4" }, descending.GetSignals());

            // A bound that is not a number still makes a bus label, but one that yields no
            // signals.
            var unnumbered = BusSignals.Create("D[x..3]");
            Assert.True(unnumbered.IsBusSignalsLabel());
            Assert.Equal(0, unnumbered.Count());

            // A name without brackets is no bus label, and its only signal is the name itself.
            var net = BusSignals.Create("NET1");
            Assert.False(net.IsBusSignalsLabel());
            Assert.Equal(new[] { "NET1" }, net.GetSignals().ToArray());
        }

        [Fact]
        public void SlotIdsFollowTheMultiPartNaming()
        {
            // Index 2 becomes the letter B, or the number 2 after a dot or after a colon,
            // depending on the naming chosen.
            Assert.Equal("B", PartUtils.GetSlotId(2, MultiPartNaming.eAlpha));
            Assert.Equal(".2", PartUtils.GetSlotId(2, MultiPartNaming.eNumericDotSeparated));
            Assert.Equal(":2", PartUtils.GetSlotId(2, MultiPartNaming.eNumericColonSeparated));
        }
    }
}
