/*
 * Tests the design reuse server module against host objects built from dictionaries of method
 * names. It runs the plug-in in a host process, turns host notifications into NotificationService
 * events and checks the keys ReuseBlockCreator.GetKey builds for board primitives. Dispose clears
 * both the global client and the test's temporary directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.ServerModule.ReuseBlockCreation;
using Melnotro.DesignReuse.ServerModule.Services;
using Melnotro.Tests.GalroZo;
using Melnotro.Tests.HostTests;
using RT_ClientServerInterface;
using RT_PCB;
using Xunit;
using Consts = RT_ClientServerInterface.Consts;

namespace Melnotro.Tests.DesignReuseServerModule
{
    public class DesignReuseServerModuleTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own unique directory.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "reuse-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            DXP.GlobalVars.Client = null;
            // The recursive delete also removes the plug-in copied into the directory.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in: its container builds the module with the host's
        // client up to the design reuse panel, whose WPF view Mono cannot load.
        [Fact]
        public void Plugin_builds_its_module_up_to_the_wpf_panel()
        {
            // The plug-in is copied into the test directory and run from there; the second item of
            // Run's result is its output.
            string plugin = HostRun.CopyPlugin("Melnotro.DesignReuse.ServerModule.dll", dir);

            var (_, output) = HostRun.Run(plugin);

            Assert.Contains("could not be loaded", output);
            // The load failure is expected to name PresentationFramework, which shows that
            // construction got as far as the panel's view.
            Assert.Contains("PresentationFramework", output);
        }

        // The host's vault, server and portal notifications reach the panel as the service's events:
        // a released item only of a reuse content type, deleted items split from one string.
        [Fact]
        public void Host_notifications_become_reuse_events()
        {
            var handlers = new List<INotificationHandler>();
            // The client answers only RegisterNotificationHandler, and each handler it registers
            // is captured so that notifications can be pushed to it directly.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["RegisterNotificationHandler"] = a => { handlers.Add((INotificationHandler)a[0]); return null; },
            });
            // The service is created after the client is set, since the handlers list is filled
            // only by the RegisterNotificationHandler call.
            var service = new NotificationService();
            var released = new List<string>();
            var deleted = new List<string>();
            var connections = new List<string>();
            service.ItemReleased += (s, e) => released.AddRange(e.ItemsGuids);
            service.ItemsDeleted += (s, e) => deleted.AddRange(e.ItemsGuids);
            service.ServerConnectionChanged += (s, e) => connections.Add("server " + e.IsConnected);
            service.PortalConnectionChanged += (s, e) => connections.Add("portal " + e.IsConnected);

            // Send hands one notification to every captured handler, in the order they were
            // registered.
            void Send(INotification n) => handlers.ForEach(h => h.HandleNotification(n));
            Send(Edm(Consts.cEDM_Notification_ReleaseCommitted, "CC117CB3-AF0B-42E0-B518-02199C8E4578", "SNIPPET-1"));
            // Both releases are committed, but they carry different content type GUIDs, and only
            // the first one's item is expected to reach ItemReleased.
            Send(Edm(Consts.cEDM_Notification_ReleaseCommitted, "0E5A4C8E-0000-0000-0000-000000000000", "PART-1"));
            // The item string "A|B" is split on '|' into two GUIDs; the content type is null here.
            Send(Edm(Consts.cEDM_Notification_ItemsDeleted, null, "A|B"));
            Send(Notice<ISystemNotification>(Consts.cDXPServerDisconnected));
            // The order of the connection events follows the order of the notifications: the
            // server disconnect gives False, the portal login gives True.
            Send(Notice<IPortalNotification>(Consts.cLoggedIn));

            Assert.Equal(new[] { "SNIPPET-1" }, released);
            Assert.Equal(new[] { "A", "B" }, deleted);
            Assert.Equal(new[] { "server False", "portal True" }, connections);
        }

        /// <summary>
        /// Builds a notification that also implements IEDM_Notification and answers with a code, a
        /// content type GUID and an item GUID string.
        /// </summary>
        private static INotification Edm(int code, string contentType, string items) =>
            HostObject.Of<INotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCode"] = a => code,
                ["GetContentTypeGUID"] = a => contentType,
                ["GetDItemGUID"] = a => items,
            }, typeof(IEDM_Notification));

        /// <summary>
        /// Answers only with its code; the extra interface T is what tells a system notification
        /// from a portal one.
        /// </summary>
        private static INotification Notice<T>(int code) =>
            HostObject.Of<INotification>(new Dictionary<string, Func<object[], object>> { ["GetCode"] = a => code }, typeof(T));

        // Copied board routing is paired with its source by these keys: tracks and vias by kind,
        // layer and place, polygons by their outline (an arc segment by its centre); other kinds
        // are never paired.
        [Fact]
        public void Block_copy_pairs_primitives_by_kind_layer_and_geometry()
        {
            // Only X2 varies, so tracks with the same X2 should get equal keys and tracks with
            // different X2 different keys.
            IPCB_Primitive Track(int x2) => HostObject.Of<IPCB_Primitive>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ObjectID"] = a => TObjectId.eTrackObject,
                ["GetState_Layer"] = a => TV6_Layer.eV6_TopLayer,
                ["GetState_X1"] = a => 1, ["GetState_Y1"] = a => 2, ["GetState_X2"] = a => x2, ["GetState_Y2"] = a => 4,
            }, typeof(IPCB_Track));
            // The line segment is keyed by its vertex (10;20), and the arc segment by its centre
            // (5;6), not by its vertex (30;40).
            var segments = new[]
            {
                new TPolySegment { Kind = TPolySegmentType.ePolySegmentLine, vx = 10, vy = 20 },
                new TPolySegment { Kind = TPolySegmentType.ePolySegmentArc, vx = 30, vy = 40, cx = 5, cy = 6 },
            };
            // GetState_Segments returns the segment at the index passed as its first argument.
            var polygon = HostObject.Of<IPCB_Primitive>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ObjectID"] = a => TObjectId.ePolyObject,
                ["GetState_Layer"] = a => TV6_Layer.eV6_TopLayer,
                ["GetState_PointCount"] = a => segments.Length,
                ["GetState_Segments"] = a => segments[(int)a[0]],
            }, typeof(IPCB_Polygon));
            var arc = HostObject.Of<IPCB_Primitive>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ObjectID"] = a => TObjectId.eArcObject,
            });

            Assert.Equal(ReuseBlockCreator.GetKey(Track(3)), ReuseBlockCreator.GetKey(Track(3)));
            Assert.NotEqual(ReuseBlockCreator.GetKey(Track(3)), ReuseBlockCreator.GetKey(Track(5)));
            // Only the end of the key is checked: the layer as enum text, then the segment points
            // in order.
            Assert.EndsWith("|eV6_TopLayer|[10;20][5;6]", ReuseBlockCreator.GetKey(polygon));
            // An arc is a kind that is never paired, so its key is null.
            Assert.Null(ReuseBlockCreator.GetKey(arc));
        }
    }
}
