/*
 * Drives two schematic dialog view models through host objects that answer only the calls each
 * test lists. The first test gives a pin two defined functions and records the messages sent to
 * the robot manager, which is reached through the global client. The second builds a small
 * document of splices, a no-connect and another connection point, then checks which connectors a
 * connection point is offered. The global client is set inside a test and cleared in Dispose, so
 * no test leaves it set for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.AlternatePinFunctions;
using Melnotro.Sch.SchematicDialogs.UI.ViewModels.ConnectionPointObjectsAssignment;
using Melnotro.Tests.GalroZo;
using RT_ClientServerInterface;
using Rt_Schematic;
using SCHInterfaces;
using Xunit;

namespace Melnotro.Tests.SchSchematicDialogsUI
{
    /// <summary>
    /// What the schematic dialogs (WPF, not run under Mono) edit through their view models: a pin's
    /// shown functions, and the objects a harness connection point can be given.
    /// </summary>
    public class SchematicDialogsViewModelTests : IDisposable
    {
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>
        /// Turns name and answer pairs into the lookup a host object uses; a name given twice makes
        /// ToDictionary throw ArgumentException.
        /// </summary>
        private static Dictionary<string, Func<object[], object>> Answers(params (string, Func<object[], object>)[] answers) =>
            answers.ToDictionary(a => a.Item1, a => a.Item2);

        [Fact]
        public void The_last_shown_pin_function_cannot_be_hidden_and_edits_are_one_transaction()
        {
            var messages = new List<ushort>();
            // Records the third argument of every SendMessage call, in call order, for the final
            // assertion.
            var robot = HostObject.Of<ISch_RobotManager>(Answers(("SendMessage", a => { messages.Add((ushort)a[2]); return null; })));
            var sch = HostObject.Of<ISch_ServerInterface>(Answers(("GetState_RobotManager", _ => robot)), typeof(IServerModule));
            // Any server module name yields the schematic server, which in turn yields the
            // recording robot manager.
            DXP.GlobalVars.Client = HostObject.Of<IClient>(Answers(("GetServerModuleByName", _ => sch)));
            bool nameHidden = true;
            var selected = new List<string> { "sda" };
            var functions = new[] { "SDA", "TX" };
            var pin = HostObject.Of<ISchPin>(Answers(
                ("GetState_HidePinNameAsFunction", _ => nameHidden),
                ("SetState_HidePinNameAsFunction", a => { nameHidden = (bool)a[0]; return null; }),
                ("GetState_SymbolicName", _ => ""),
                ("GetDefinedFunctionsCount", _ => functions.Length),
                ("GetDefinedFunction", a => functions[(int)a[0] - 1]),
                ("GetSelectedFunctionsCount", _ => selected.Count),
                ("GetSelectedFunction", a => selected[(int)a[0] - 1]),
                ("RemoveSelectedFunctionByName", a => { selected.RemoveAll(f => string.Equals(f, (string)a[0], StringComparison.OrdinalIgnoreCase)); return null; })));

            var viewModel = new AlternatePinFunctionsViewModel();
            viewModel.Init(pin);
            // The selected function matches its definition whatever its case.
            Assert.Equal(new[] { true, false }, viewModel.DefinedPinFunctions.Select(f => f.IsSelected));
            // False because the pin starts with its name hidden.
            Assert.False(viewModel.PinNameSelected);

            // Hiding the only shown function shows the pin's name instead; the name then stays.
            viewModel.DefinedPinFunctions[0].IsSelected = false;
            viewModel.PinNameSelected = false;
            viewModel.Finish();

            Assert.Empty(selected);
            Assert.False(nameHidden);
            Assert.True(viewModel.PinNameSelected);
            // Pins the exact order of the recorded messages; an added, dropped or reordered
            // message during Finish fails here.
            Assert.Equal(new ushort[] { 8, 2, 3, 2, 3, 9 }, messages);
        }

        [Fact]
        public void A_connection_point_is_offered_the_document_s_connectors_it_lacks_with_those_of_others_as_warnings()
        {
            // Declared before the object builders because their owner-document answer reads this
            // variable when called, which happens after it is assigned below.
            ISch_Document document = null;
            // Builds a host object of T that also implements ISch_BasicContainer and answers its
            // id, designator and owner document in addition to the extra answers.
            ISch_BasicContainer Object<T>(string id, string designator, params (string, Func<object[], object>)[] more) =>
                (ISch_BasicContainer)(object)HostObject.Of<T>(Answers(more.Concat(new (string, Func<object[], object>)[]
                {
                    ("GetState_UniqueId", _ => id), ("GetState_Designator", _ => designator), ("GetState_OwnerSchDocument", _ => document),
                }).ToArray()), typeof(ISch_BasicContainer));
            ISch_HarnessLayoutConnectionPointConnector Link(string id) =>
                HostObject.Of<ISch_HarnessLayoutConnectionPointConnector>(Answers(("GetState_UniqueId", _ => id)));
            // Another connection point, CP2, which already holds the splice S2 through its one
            // connector.
            var otherPoint = HostObject.Of<ISch_HarnessLayoutConnectionPoint>(Answers(("GetState_Text", _ => "CP2"),
                ("GetState_ConnectorsCount", _ => 1), ("GetState_Connector", _ => Link("S2"))), typeof(ISch_BasicContainer));
            var objects = new[]
            {
                Object<ISch_HarnessSpliceData>("S1", "SP1", ("GetState_Style", _ => THarnessSpliceStyle.eTap)),
                Object<ISch_HarnessSpliceData>("S2", "SP2", ("GetState_Style", _ => THarnessSpliceStyle.eTap)),
                Object<ISch_HarnessNoConnectData>("N1", "NC1"),
                (ISch_BasicContainer)otherPoint,
            };
            // Each iterator created gets its own cursor and filter flag; FirstSchObject and
            // NextSchObject share one step, so FirstSchObject does not reset the cursor.
            document = HostObject.Of<ISch_Document>(Answers(("SchIterator_Create", _ =>
            {
                bool onlyConnectionPoints = false;
                int next = 0;
                Func<object[], object> step = _ =>
                {
                    // Once any object-set filter has been added, whatever set it names, objects
                    // that are not connection points are skipped; past the last object the step
                    // returns null.
                    while (next < objects.Length && onlyConnectionPoints && !(objects[next] is ISch_HarnessLayoutConnectionPoint))
                        next++;
                    return next < objects.Length ? objects[next++] : null;
                };
                return HostObject.Of<ISch_Iterator>(Answers(("AddFilter_ObjectSet", _ => { onlyConnectionPoints = true; return null; }),
                    ("FirstSchObject", step), ("NextSchObject", step)));
            })), typeof(ISchDocument));
            // The point under edit already holds N1, so the no-connect is never offered.
            var point = HostObject.Of<ISchHarnessLayoutConnectionPoint>(Answers(("GetDocument", _ => document),
                ("GetState_ConnectorsCount", _ => 1), ("GetState_Connector", _ => Link("N1"))));

            var viewModel = new ConnectionPointObjectAssignmentViewModel();
            viewModel.Init(point);
            // N1 is this point's already; S2 is another point's, shown only when asked for.
            Assert.Equal(new[] { "SP1" }, viewModel.AvailableConnectors.Select(c => c.ConnectorName));
            viewModel.ShowOnlyUnassignedObjects = false;
            var offered = viewModel.AvailableConnectors;
            Assert.Equal(new[] { "SP1", "SP2" }, offered.Select(c => c.ConnectorName));
            Assert.Equal("CP2", offered[1].AssociatedConnectionPointNames);

            offered[1].IsSelected = true;
            Assert.Equal("(1)", viewModel.NumberOfWarnings);
            // Null because SP1 is unselected while SP2 is selected.
            Assert.Null(viewModel.AllSelectedState);
            viewModel.IsTapsOn = false;
            // Both splices have the tap style, so hiding taps leaves nothing to offer.
            Assert.Empty(viewModel.AvailableConnectors);
        }
    }
}
