/*
 * Draws a single graphical object into a caller-supplied geometry group. One context is built at
 * construction from the global client and the given geometry maker, and reused for every call, so
 * calls share its state. Each DrawGraphicalObject resets caches and reloads display preferences,
 * fills in document-derived properties, then dispatches through DrawGraphObjectBase.
 */
using Melnotro.DelphiWinFormsGlue;
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.DrawGraphObject;
using DXP;
using Preferences;
using SCHInterfaces;

namespace Melnotro.Sch.Painter
{
    internal class ExternalComponentPainter : IExternalComponentPainter
    {
        private readonly SchPainterContext context;

        public ExternalComponentPainter(I2DGeometryMaker maker)
        {
            context = new SchPainterContext();
            context.Init(null, null, null, null, null, GlobalVars.Client, maker);
        }

        private void InitDrawProperties(IGraphicalObject graphicalObject, SchPainterContext painterContext)
        {
            // DrawObjectInfo caches object state on first read, so clearing here makes each draw
            // read fresh state.
            painterContext.DrawProperties.DrawObjectsCache.Clear();
            painterContext.DrawProperties.FontCache.Clear();

            painterContext.DrawProperties.DisplayStringsAsRotated = painterContext.Preferences.Get_DisplayStringsAsRotated();
            painterContext.DrawProperties.AFDimLevel = painterContext.Preferences.Get_AF_DimLevel();
            painterContext.DrawProperties.PhysicalViewDimLevel = painterContext.Preferences.Get_PhysicalViewDimLevel();
            painterContext.DrawProperties.MarkManualParameters = painterContext.Preferences.Get_MarkManualParameters();
            painterContext.DrawProperties.ShowPinDesignator = painterContext.Preferences.Get_ShowPinDesignator();

            // A document is its own owner. Without one, the method returns early and the
            // document-related properties keep the values from the previous call.
            var ownerDocument = graphicalObject as ISchDocument ?? graphicalObject?.GetOwnerDocumentExt();
            if (ownerDocument is null)
            {
                return;
            }

            painterContext.DrawProperties.OwnerDocument = ownerDocument;
            painterContext.DrawProperties.DocumentAreaColor = ColorManager.FromDelphiColor(ownerDocument.GetState_AreaColor());
            painterContext.DrawProperties.DocumentOwnBoundingRectangle = ownerDocument.GetState_OwnBoundingRectangle().ToRectangle();

            // FirstSelectedObj is the document's first selected object, or null when nothing is
            // selected.
            if (ownerDocument.GetState_SelectedObjects().Count() > 0)
            {
                painterContext.DrawProperties.FirstSelectedObj = ownerDocument.GetState_SelectedObjects().At(0);
            }
            else
            {
                painterContext.DrawProperties.FirstSelectedObj = null;
            }

            // With this set, DrawObjectInfo.IsEditableInCurrentView returns true for every object.
            painterContext.DrawProperties.IsInEditorView = true;

        }

        public void DrawGraphicalObject(IGraphicalObject component, IGeometryGroupContext drawGroup)
        {
            InitDrawProperties(component, context);
            var info = DrawObjectInfo.GetObjectInfo(context, component);
            // Drawing goes through a clone of the shared context made for drawGroup, using info
            // created in the cache just cleared.
            DrawGraphObjectBase.Export_ToScreen_Show(context.CloneWithNewGroup(drawGroup), info);
        }
    }
}
