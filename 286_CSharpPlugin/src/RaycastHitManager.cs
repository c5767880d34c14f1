/*
 * Translates between viewer ray hits and document points that are stored apart from the scene.
 * GetHitResult captures the last hit as part and component IDs plus the viewer's hit point.
 * TryGet3DCoordinates resolves such a point back into assembly space through the component and
 * part transforms. ToWindowCoords asks the viewer to project a world point to the screen, and the
 * two mode methods switch the document view into and out of external mode.
 */
using CSharpPlugin.EdpCommon;
using CSharpPlugin.PCBLoad;
using CSharpPlugin.Utils;
using F3Dutils;
using RT_MBA;
using RT_MBA.DataModel;
using RT_MBA.Document;
using SharpDX;
using System;
using System.Globalization;

namespace CSharpPlugin
{
    public class RaycastHitManager
    {
        private readonly DocumentViewInstance documentViewInstance;

        public RaycastHitManager(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
        }

        public IDocumentPoint GetHitResult()
        {
            var pnt = new Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters.MbaDocumentPointImpl();

            var ri = documentViewInstance.HitInfo;
            // With no hit info, the point is returned with its default values.
            if (ri == null)
            {
                return pnt;
            }

            IMBA_DocumentDataModel dataModel = documentViewInstance.Document.GetState_DataModel();

            PartDesignData superassembly = documentViewInstance.Document.FindPart(ri.SuperassemblyUID);

            pnt.ObjectKind = ri.Type;
            pnt.SuperassemblyUniqueID = (dataModel as MBA2DocumentDataModel).GetSuperAssemblyDataModelUniqueID(superassembly);
            // When the part is not found, the component ID stays null.
            pnt.ComponentUniqueID = superassembly?.GetComponent(ri.ComponentUID)?.UniqueIdHandle;
            // TryGet3DCoordinates later treats this point as local to the component, or to the
            // part when no component ID is set.
            pnt.Coordinates = ri.Point.ToF3DVec();

            return pnt;
        }

        /// <summary>
        /// A linear scan that returns the first component with a matching handle, or null;
        /// Components must not be null.
        /// </summary>
        public MBoardComponent FindComponentByUniqueIdHandle(PartDesignData partData, string uniqueIdHandle)
        {
            foreach (var component in partData.Components)
            {
                if (component.UniqueIdHandle == uniqueIdHandle)
                {
                    return component;
                }
            }

            return null;
        }

        public bool TryGet3DCoordinates(IDocumentPoint point, out TVec3 documentOriginPoint, out bool argIsCommentedPartVisible)
        {
            argIsCommentedPartVisible = false;
            documentOriginPoint = Vector3.Zero.ToF3DVec();

            // A point with no hit object gives false, with the visibility flag false and the
            // origin at zero.
            bool isComponentFound = point.GetState_ObjectKind() != TRaycastHitObject.RAYCAST_NONE;
            if (!isComponentFound)
            {
                return false;
            }

            MBA2DocumentDataModel mba2doc = documentViewInstance.Document.GetState_DataModel();
            IMBA_PartDataModel superassembly = null;
            if (mba2doc == null || !mba2doc.TryGetSuperAssembly(point.GetState_SuperassemblyUniqueID(), out superassembly))
            {
                return false;
            }

            var part = superassembly as PartDesignData;
            if (part == null)
            {
                return false;
            }

            // The flag becomes true when the part, or the component found below, is visible; a
            // later failure can return false with the flag already set.
            argIsCommentedPartVisible |= part.IsVisible;

            var componentTransform = Matrix.Identity;
            var uniqueIdHandle = point.GetState_ComponentUniqueID();
            if (uniqueIdHandle != null)
            {
                var component = FindComponentByUniqueIdHandle(part, uniqueIdHandle);
                if (component == null)
                {
                    return false;
                }

                argIsCommentedPartVisible |= component.IsVisible;
                componentTransform = component.Transform;
            }

            // SharpDX applies row vectors left to right, so the component transform acts before
            // the part transform; with no component ID it is the identity.
            Vector3 documentOriginPointSharpDX = (Vector3)Vector3.Transform(point.GetState_Coordinates().ToSharpDXVector(), componentTransform * part.Transform);
            documentOriginPoint = documentOriginPointSharpDX.ToF3DVec();

            return true;
        }


        public TVec2 ToWindowCoords(TVec3 objectPoint)
        {
            // The invariant culture keeps '.' as the decimal mark, so (1.5, 2, -0.25) becomes
            // "1.5;2;-0.25" on any system locale.
            string pointText = objectPoint.x.ToString(CultureInfo.InvariantCulture) + ";" +
                       objectPoint.y.ToString(CultureInfo.InvariantCulture) + ";" +
                       objectPoint.z.ToString(CultureInfo.InvariantCulture);
            ViewerCallback.ViewerCallback viewerCallback = documentViewInstance.ProcessCommand(new Command(Command.CommandType.Command_ConvertWorldToScreenPosition, 0, 0, pointText));
            return new TVec2() { x = (float)viewerCallback.CommonDoubleResultA, y = (float)viewerCallback.CommonDoubleResultB };
        }

        public void EnterExternalMode()
        {
            documentViewInstance.SwitchMode(OperationMode.External);
        }

        public void ExitExternalMode()
        {
            // Leaves whatever mode is current, not only external mode.
            documentViewInstance.EscapeCurrentMode();
        }
    }
}
