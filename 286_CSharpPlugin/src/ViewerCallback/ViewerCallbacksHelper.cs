using System.Linq;
using CSharpPlugin.Messages;
using CSharpPlugin.Panels.MessagesManager;
using CSharpPlugin.PCBLoad;
using CSharpPlugin.Utils;

namespace CSharpPlugin.ViewerCallback
{
    /// <summary>
    /// What the 3D viewer answers to a command, taken into the document: the parts' and their
    /// components' new transforms (the document then counts as modified, unless the product only
    /// views system designs), the camera, a raycast hit, a measured distance and the collisions
    /// found (in the messages panel) and the viewer's messages (as errors there). Subscribers
    /// hear of new transforms and of a hit. Written from its callers.
    /// </summary>
    public static class ViewerCallbacksHelper
    {
        public static void ApplyViewerCallback(DocumentViewInstance documentViewInstance, ViewerCallback callback, bool systemLevelDesignViewOnly)
        {
            if (callback == null)
            {
                return;
            }

            if (ApplyTransforms(documentViewInstance, callback, documentViewInstance.Document.FindPart) && !systemLevelDesignViewOnly)
            {
                documentViewInstance.Document.SetModified(true);
            }

            documentViewInstance.CurrentCameraState = callback.CameraState;

            if (callback.HitInfo != null)
            {
                documentViewInstance.HitInfo = callback.HitInfo;
                documentViewInstance.Broadcast(new RaycastHitReadyMessage());
            }

            if (callback.MeasureDistanceResult != null)
            {
                MessagesManager.AddDistanceInfo(documentViewInstance, callback.MeasureDistanceResult);
            }

            foreach (var collision in callback.CheckCollisionsResult?.Collisions ?? Enumerable.Empty<Parts.Collisions.Collision>())
            {
                MessagesManager.AddCollisionInfo(documentViewInstance, collision);
            }

            foreach (var message in callback.Messages ?? Enumerable.Empty<CallbackMessage>())
            {
                MessagesManager.AddErrorMessage(documentViewInstance, message.ToFriendlyString());
            }
        }

        /// <summary>
        /// A preview's parts take their new transforms; nothing else of the answer is kept.
        /// </summary>
        public static void ApplyViewerTransformCallback_ForPreview(DocumentViewInstance documentViewInstance, ViewerCallback callback)
        {
            if (callback == null)
            {
                return;
            }

            var previewParts = (MBA2ArrayList)documentViewInstance.Document.GetSuperAssemblies_ForPreview();
            ApplyTransforms(documentViewInstance, callback,
                uid => previewParts.Items.OfType<PartDesignData>().FirstOrDefault(p => p.InternalUID == uid));
        }

        private static bool ApplyTransforms(DocumentViewInstance documentViewInstance, ViewerCallback callback, System.Func<int, PartDesignData> findPart)
        {
            if (callback.SuperassembliesTransforms == null)
            {
                return false;
            }

            foreach (var transformation in callback.SuperassembliesTransforms.Values)
            {
                var part = findPart(transformation.SuperassemblyUID);
                if (part == null)
                {
                    continue;
                }
                part.Transform = transformation.Transform;
                foreach (var componentTransformation in transformation.CompTransformations?.Values ?? Enumerable.Empty<CompTransformation>())
                {
                    var component = part.GetComponent(componentTransformation.ComponentUID);
                    if (component != null)
                    {
                        component.Transform = componentTransformation.Transform;
                    }
                }
            }
            documentViewInstance.Broadcast(new SuperassembliesTransformsMessage());
            return true;
        }
    }
}
