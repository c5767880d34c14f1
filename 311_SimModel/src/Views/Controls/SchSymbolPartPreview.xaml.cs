/*
 * Shows one part of a schematic component inside a WinForms canvas hosted in the control template.
 * The constructor gets a painter from the SCH server, and OnApplyTemplate attaches it to the
 * template's host child. Whenever PartInfo changes, a temporary copy of the component is built,
 * given to the painter with the part index, and then destroyed. The copy keeps the symbol
 * primitives except parameters and parameter sets, shows designators on visible pins, hides the
 * comment and carries over the designator text. Without a painter, updates do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Edp.UI.Controls;
using DXP;
using Rt_Schematic;
using RT_ClientServerInterface;
using SCH;
using SimModel.Models;
using SCHInterfaces;
using WinFormsHost = Melnotro.Controls.Wpf.WinFormsHost;

namespace SimModel.Views.Controls
{
    [TemplatePart(Name = HostTemplateName, Type = typeof(ScrollViewerWindowsFormsHost))]
    public partial class SchSymbolPartPreview : UserControl
    {
        /// <summary> Name of the template part in XAML to host winforms canvas </summary>
        private const string HostTemplateName = "PART_Host";

        /// <summary>
        /// WPF calls OnPartInfoChanged only when the new value differs from the old one, so
        /// assigning the same info again does not repaint.
        /// </summary>
        public static readonly DependencyProperty PartInfoProperty =
            DependencyProperty.Register(nameof(PartInfo), typeof(SchSymbolPartPreviewInfo), typeof(SchSymbolPartPreview),
                new PropertyMetadata(null, OnPartInfoChanged));

        /// <summary>
        /// Painter for schematic child canvas
        /// </summary>
        private IComponentPainterView2 painter;

        private static void OnPartInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SchSymbolPartPreview)?.UpdatePreview();
        }

        public SchSymbolPartPreview()
        {
            InitializeComponent();
            // The painter is created before the template is applied, so it already exists when
            // OnApplyTemplate attaches it to the canvas.
            InitializePainter();
        }

        public SchSymbolPartPreviewInfo PartInfo
        {
            get => (SchSymbolPartPreviewInfo)GetValue(PartInfoProperty);
            set => SetValue(PartInfoProperty, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            SetCanvasForPainter();
        }

        private void InitializePainter()
        {
            ISch_ServerInterface schServer = SCH.GlobalVars.SchServer;
            painter = schServer?.CreateComponentPainter() as IComponentPainterView2;
            painter?.ConfigView("IgnoreEnableDraw=True");
        }

        private void SetCanvasForPainter()
        {
            // If the template has no host part, the painter is never attached and nothing is
            // drawn.
            var parent = (GetTemplateChild(HostTemplateName) as ScrollViewerWindowsFormsHost)?.ChildControl;
            if (parent == null)
            {
                return;
            }

            ExternalFormComponent component = new ExternalFormComponent(parent);
            component.SetExternalForm(painter as IExternalForm);
        }

        private void UpdatePreview()
        {
            // No-op when there is no painter or PartInfo has been cleared.
            if(painter == null || PartInfo == null)
            {
                return;
            }

            // The copy lives only for the SetComponentByHandle call and is destroyed right after.
            // The changes made for preview, such as hiding the comment and showing pin
            // designators, therefore never touch the original component.
            var componentForPreview = CreateComponentForPreview(PartInfo.Component);
            painter.SetComponentByHandle(componentForPreview, PartInfo.PartIndex);
            DestroyComponentForPreview(componentForPreview);
        }

        private ISch_Component CreateComponentForPreview(ISch_Component component)
        {
            if (component == null)
            {
                return null;
            }

            var result = CopyComponent(component);
            HideComment(result);

            return result;
        }

        /// <summary>
        /// Component can contain a lot of parts. After replicating we have only first part.
        /// Copy to new component will be done only first part without any comments and userdata.
        /// </summary>
        /// <returns></returns>
        private ISch_Component CopyComponent(ISch_Component component)
        {
            // Starts from an empty component made by the object factory. If there is no server or
            // the factory returns nothing, the whole component is replicated instead, with its
            // parameters included.
            ISch_Component result = SCH.GlobalVars.SchServer?
                .SchObjectFactory(TObjectId.eSchComponent, TObjectCreationMode.eCreate_Default) as ISch_Component;
            if(result == null)
            {
                return component.Replicate() as ISch_Component;
            }

            // Create part
            int partCount = component.GetState_PartCountNoPart0();
            // Adds the remaining parts; for a part count of 3, the loop runs for i = 1 and 2 and
            // adds two parts.
            for(int i = 1; i < partCount; i++)
            {
                result.AddPart();
            }

            // Create primitives for part
            var iterator = component.SchIterator_Create();
            try
            {
                // The filter holds every object id from the first up to, but not including, the
                // last, except parameter and parameter set ids.
                Rt_Schematic.TObjectSet objectSet = default(Rt_Schematic.TObjectSet);

                // Copy all primitives except the parameters (id = 27) and parameter sets (id = 28), because they are not
                // part of schematic symbol, but part of schematic component
                for (var objectId = TObjectId.eFirstObjectID;
                     objectId < TObjectId.eLastObjectId;
                     objectId++)
                {
                    if (objectId != TObjectId.eParameter && objectId != TObjectId.eParameterSet)
                    {
                        objectSet.Set(objectId);
                    }
                }
                iterator.AddFilter_ObjectSet(ref objectSet);
                // Only the component's direct children are visited.
                iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

                ISch_BasicContainer primitive = iterator.FirstSchObject();
                while (primitive != null)
                {
                    var replica = primitive.Replicate();
                    if (replica is ISch_Pin pin)
                    {
                        ShowPinNumber(pin);
                    }

                    result.AddSchObject(replica);
                    primitive = iterator.NextSchObject();
                }
            }
            finally
            {
                // The iterator is destroyed even if replication throws.
                component.SchIterator_Destroy(ref iterator);
            }

            // Copy designator state
            var designator = component.GetState_SchDesignator()?.GetState_Text();
            result.GetState_SchDesignator()?.SetState_Text(designator);

            return result;
        }

        private void ShowPinNumber(ISch_Pin pin)
        {
            // Hidden pins stay hidden; only visible pins get their designator shown.
            if (!pin.GetState_IsHidden())
            {
                pin.SetState_ShowDesignator(true);
            }
        }

        private void HideComment(ISch_Component component)
        {
            component.GetState_SchComment()?.SetState_IsHidden(true);
        }
        
        private void DestroyComponentForPreview(ISch_Component component)
        {
            ISch_BasicContainer target = component;
            // Does nothing when the SCH server is unavailable.
            SCH.GlobalVars.SchServer?.DestroySchObject(ref target);
        }
    }
}
