/*
 * Tests the board configuration panel's view models over a fake PCB document built from answer
 * dictionaries. OpenBoard merges the default layer answers, which read and write shownLayers, with
 * any extra boardAnswers, installs the result as the global client and returns a document backed
 * by the same answers. A test therefore fills boardAnswers before calling OpenBoard, then drives
 * the panel or its model (reached by reflection through ModelOf) and checks the layer state
 * recorded in shownLayers or in its own dictionaries. Dispose clears the global client after each
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Basic;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using RT_ClientServerInterface;
using RT_PCB;
using xPCBTypes;
using Xunit;

namespace Melnotro.Tests.PcbCommonDocumentViews
{
    public class BoardConfigurationTests : IDisposable
    {
        /// <summary>
        /// Visibility per V7 layer ID, read and written by the fake board's toggle answers; an ID
        /// with no entry counts as hidden.
        /// </summary>
        private readonly Dictionary<uint, bool> shownLayers = new Dictionary<uint, bool>();

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so the client set
        /// by OpenBoard never leaks into the next test.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;

        /// <summary>What the board answers besides its layers (a test sets its 3D options).</summary>
        private readonly Dictionary<string, Func<object[], object>> boardAnswers = new Dictionary<string, Func<object[], object>>();

        /// <summary>A PCB document whose board shows the layers in shownLayers (by ID).</summary>
        private IServerDocument OpenBoard()
        {
            // Every layer may be toggled, and each is named "Layer " plus its ID, so names stay
            // unique and predictable.
            var answers = new Dictionary<string, Func<object[], object>>
            {
                ["GetState_ToggleLayers"] = args => shownLayers.TryGetValue(((TV7_Layer)args[0]).ID, out var shown) && shown,
                ["SetState_ToggleLayers"] = args => { shownLayers[((TV7_Layer)args[0]).ID] = (bool)args[1]; return null; },
                ["GetState_ToggleLayerAllowed"] = args => true,
                ["LayerName"] = args => "Layer " + ((TV7_Layer)args[0]).ID,
            };
            // boardAnswers is copied at this moment, so entries added after OpenBoard are never
            // seen; an entry with a default's key replaces that default.
            foreach (var answer in boardAnswers)
            {
                answers[answer.Key] = answer.Value;
            }
            // Each layer the stack hands out is its own object, with the ID it was asked for.
            answers["LayerObject"] = args => BoardFake.Of<IPCB_LayerObject>(new Dictionary<string, Func<object[], object>>
            {
                ["V7_LayerID"] = _ => (TV7_Layer)args[0],
                ["GetState_LayerName"] = _ => "Layer " + ((TV7_Layer)args[0]).ID,
            });
            // Client and document share one answer set, so a call made through either one reaches
            // the same shownLayers.
            DXP.GlobalVars.Client = BoardFake.Of<IClient>(answers);
            return BoardFake.Of<IServerDocument>(answers);
        }

        /// <summary>
        /// Converts a layer constant through its wrapper to the V7 ID that shownLayers is keyed by.
        /// </summary>
        private static uint Id(TLayerConstant constant) => ((TV7_Layer)(TV7_LayerWrapper)constant).ID;

        /// <summary>The panel's model of its board.</summary>
        private static BoardConfigurationModel ModelOf(BoardConfigurationViewModel panel) =>
            (BoardConfigurationModel)typeof(BoardConfigurationViewModel).GetField("model", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

        [Fact]
        public void ComponentLayerGroupShowsAllHidesAllThenBringsBackItsMixedVisibility()
        {
            var board = OpenBoard();
            // Overlay, solder and paste are shown on both sides except the top overlay, which
            // gives the group a mixed visibility.
            foreach (var constant in new[] { TLayerConstant.cTopOverlay, TLayerConstant.cBottomOverlay, TLayerConstant.cTopSolder,
                                             TLayerConstant.cBottomSolder, TLayerConstant.cTopPaste, TLayerConstant.cBottomPaste })
            {
                shownLayers[Id(constant)] = constant != TLayerConstant.cTopOverlay;
            }

            var panel = new BoardConfigurationViewModel(new DXP.ServerDocumentReference(board));

            // Rows pair the top and bottom layers of overlay, solder and paste, in that order.
            Assert.Equal(new[] { Id(TLayerConstant.cTopOverlay), Id(TLayerConstant.cTopSolder), Id(TLayerConstant.cTopPaste) },
                         panel.ComponentLayers.Select(pair => pair.Top.ModelId));
            Assert.Equal(Id(TLayerConstant.cBottomPaste), panel.ComponentLayers[2].Bottom.ModelId);

            var source = (ComponentLayerSourceCollectionTreeAdapter)panel.LayerCollections.Single(collection => collection.CollectionType == CollectionType.ComponentLayer);
            var group = (ComponentLayerStackGroupTreeAdapter)source.GetLayersForGroup(source.GetGroups().Single());
            // Copy of the mixed state, compared after the full cycle.
            var mixed = new Dictionary<uint, bool>(shownLayers);

            // With mixed visibility, the first false still shows every layer.
            group.AreAnyGroupComponentLayersVisible = false;
            Assert.All(shownLayers.Values, Assert.True);

            // Once all layers are shown, false hides them all.
            group.AreAnyGroupComponentLayersVisible = false;
            Assert.All(shownLayers.Values, Assert.False);

            // True brings back the mixed state saved earlier, not all layers shown.
            group.AreAnyGroupComponentLayersVisible = true;
            Assert.Equal(mixed, shownLayers);
        }

        [Fact]
        public void APairEditorCountsAChangeOnlyWhileBothLayerNumbersAreValid()
        {
            var pair = new BoardConfigurationViewModel(new DXP.ServerDocumentReference(OpenBoard())).ComponentLayers[0];
            var editor = new LayerPairEditorViewModel();
            // The validator accepts any number except 5 and always reports LayerInUsed as the
            // error; forceChanged makes the editor count as changed from the start.
            editor.Initialize(pair, null, (int current, int other, ComponentLayerViewModel layer, out NumberValidationCodeEnum error) =>
            {
                error = NumberValidationCodeEnum.LayerInUsed;
                return current != 5;
            }, forceChanged: true);
            Assert.True(editor.IsChanged);

            // Top number 5 fails validation, so IsChanged turns false even though both numbers
            // changed.
            editor.TopLayerNumber = 5;
            editor.BottomLayerNumber = 7;
            Assert.False(editor.IsChanged);
        }

        [Fact]
        public void LayerViewNotificationsReloadTheRowsOthersDoNot()
        {
            var panel = new BoardConfigurationViewModel(new DXP.ServerDocumentReference(OpenBoard()));
            var rows = panel.ComponentLayers.ToArray();

            // A selection change must leave the very same row objects in place.
            panel.ReceiveNotification(BoardFake.Of<INotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCode"] = _ => PCBViewNotificationsInterface.Consts.cViewNotification_SelectionChanged,
            }));
            Assert.Equal(rows.Length, panel.ComponentLayers.Count);
            Assert.All(rows.Zip(panel.ComponentLayers, ReferenceEquals), Assert.True);

            // A layer stack change rebuilds the rows: still three, but new objects.
            panel.ReceiveNotification(BoardFake.Of<INotification>(new Dictionary<string, Func<object[], object>>
            {
                ["GetCode"] = _ => PCBViewNotificationsInterface.Consts.cViewNotification_LayerStackChanged,
            }));
            Assert.Equal(3, panel.ComponentLayers.Count);
            Assert.DoesNotContain(panel.ComponentLayers, row => ReferenceEquals(row, rows[0]));
            Assert.Contains(PCBViewNotificationsInterface.Consts.cViewNotification_LayerVisibilityChanged, panel.GetRegisteredViewNotificationCodes());
        }

        [Fact]
        public void ShowingThreeDBodiesShowsComponentBodiesAndStepModels()
        {
            // Records the options the model sets; the getters report a body kind as shown only
            // once sbTrue has been set for it.
            var options = new Dictionary<string, TShowModel>();
            boardAnswers["SetState_ShowComponentBodiesOption"] = args => { options["Bodies"] = (TShowModel)args[0]; return null; };
            boardAnswers["SetState_ShowComponentStepModelsOption"] = args => { options["StepModels"] = (TShowModel)args[0]; return null; };
            boardAnswers["GetState_ShowComponentBodies"] = args => options.TryGetValue("Bodies", out var shown) && shown == TShowModel.sbTrue;
            boardAnswers["GetState_ShowComponentStepModels"] = args => options.TryGetValue("StepModels", out var shown) && shown == TShowModel.sbTrue;
            var model = ModelOf(new BoardConfigurationViewModel(new DXP.ServerDocumentReference(OpenBoard())));

            // One switch must set both the component body option and the STEP model option.
            model.IsShow3DBodies = true;
            Assert.Equal(TShowModel.sbTrue, options["Bodies"]);
            Assert.Equal(TShowModel.sbTrue, options["StepModels"]);
            Assert.True(model.IsShow3DBodies);

            model.IsShow3DBodies = false;
            Assert.False(model.IsShow3DBodies);
        }

        [Fact]
        public void AnEmptyLayerSlotShowsItsNameWithSeparateComponentLayers()
        {
            // With separate component layers on, an empty slot's text is the empty string.
            boardAnswers["GetState_SeparateComponentLayers"] = args => true;
            var model = ModelOf(new BoardConfigurationViewModel(new DXP.ServerDocumentReference(OpenBoard())));

            Assert.Equal(string.Empty, new EmptyLayerModel(model.Board).ToString());
        }
    }
}
