/*
 * Exposes a layer editor to SDK callers through COM. Each SDK method takes identifiers as BSTR
 * strings, converts them to Guids with SdkUtils, and forwards the call to the wrapped ILayerEditor
 * held in SourceObject. Layers are addressed by a LayerId built from a layer Guid and a stack
 * Guid, while layer types, stacks and reference layers travel as bare Guids. The Can... queries
 * return a bool marshalled as one byte, and the matching action methods forward without calling
 * the query first. Layers the editor returns are wrapped through the adapter factory before they
 * reach the caller, and layers passed in are cast back to ILayerData.
 */
using System.Runtime.InteropServices;

using Melnotro.LayerStackManager.Services;
using RT_XLibrariesInterfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// ILayerEditor to SDK export adapter.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Infrastructure.Adapters.Adapter(typeof(ILayerEditor), typeof(Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor), Infrastructure.Adapters.AdapterKind.Export)]
    internal class SdkLayerEditorExportAdapter : Infrastructure.Adapters.ExportAdapterBase<ILayerEditor, Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor>, Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor
    {
        /// <inheritdoc/>
        public SdkLayerEditorExportAdapter(ILayerEditor sourceObject, Infrastructure.Adapters.IAdapterFactory adapterFactory, object resolutionContext = null) : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        /// <inheritdoc/>
        protected override Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor TargetObjectImpl => this;

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanDeleteLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // A layer is identified by the pair of its own Guid and its stack's Guid, so both
            // strings are converted and combined before the editor is asked. The explicit
            // interface implementation of CanDeleteLayer further down builds the same LayerId in
            // the same way.
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanDeleteLayer(layerId);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanInsertDefaultLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // Unlike InsertDefaultLayer below, this check converts the reference layer id with
            // ImportGuid rather than ImportGuidOrNull and passes no requested layer id, so the
            // check and the insert convert their arguments differently.
            return SourceObject.CanInsertDefaultLayer(SdkUtils.ImportGuid(argLayerTypeId), SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefLayerId), argInsertBefore);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_LayerStackManager.Interfaces.ILsmSdkLayer Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.InsertDefaultLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore, [MarshalAs(UnmanagedType.BStr)] string argLayerId)
        {
            // The reference layer id and the requested layer id go through ImportGuidOrNull, while
            // the type and stack ids use ImportGuid. The final argument is fixed to false, so SDK
            // callers have no way to set it.
            ILayer layerResult = SourceObject.InsertDefaultLayer(SdkUtils.ImportGuid(argLayerTypeId), SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuidOrNull(argRefLayerId), argInsertBefore, SdkUtils.ImportGuidOrNull(argLayerId), false);
            // The editor returns an internal ILayer, which is not handed out directly: the adapter
            // factory turns it into an ILsmSdkLayer for the SDK caller.
            return AdapterFactory.ExportObject< ILayer, Rt_LayerStackManager.Interfaces.ILsmSdkLayer>(layerResult);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanInsertLayer([MarshalAs(UnmanagedType.Interface)] Rt_LayerStackManager.Interfaces.ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // The SDK layer is cast with as, so an object that does not implement ILayerData
            // reaches the editor as null instead of failing here.
            return SourceObject.CanInsertLayer(argLayer as ILayerData, SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefLayerId), argInsertBefore);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.InsertLayer([MarshalAs(UnmanagedType.Interface)] Rt_LayerStackManager.Interfaces.ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // This uses the same ILayerData cast as CanInsertLayer, and the trailing argument is
            // fixed to false as in InsertDefaultLayer. Nothing is returned to the SDK caller.
            SourceObject.InsertLayer(argLayer as ILayerData, SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefLayerId), argInsertBefore, false);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanIntelliAddLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId)
        {
            // The Intelli variants take only the type, stack and reference layer ids. Because no
            // before/after flag is passed, placement relative to the reference layer is left to
            // the editor.
            return SourceObject.CanIntelliAddLayer(SdkUtils.ImportGuid(argLayerTypeId), SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefLayerId));
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_LayerStackManager.Interfaces.ILsmSdkLayer Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.IntelliAddLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId)
        {
            ILayer layerResult = SourceObject.IntelliAddLayer(SdkUtils.ImportGuid(argLayerTypeId), SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefLayerId));
            // The result is wrapped for the SDK in the same way as the result of
            // InsertDefaultLayer.
            return AdapterFactory.ExportObject<ILayer, Rt_LayerStackManager.Interfaces.ILsmSdkLayer>(layerResult);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanMoveLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // The moved layer is addressed by LayerId, but the reference layer travels as a bare
            // Guid with no stack of its own. argStackId is used only to build the moved layer's
            // LayerId.
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanMoveLayer(layerId, SdkUtils.ImportGuid(argRefLayerId), argInsertBefore);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.MoveLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            // The call is forwarded directly. The adapter does not call CanMoveLayer first, so SDK
            // callers that want the check must call it themselves.
            SourceObject.MoveLayer(layerId, SdkUtils.ImportGuid(argRefLayerId), argInsertBefore);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanMoveLayerOnePositionUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // One-position moves need only the layer and its stack. The same two-Guid LayerId
            // pattern is repeated in every up/down and Intelli move method that follows.
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanMoveLayerOnePositionUp(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.MoveLayerOnePositionUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            SourceObject.MoveLayerOnePositionUp(layerId);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanMoveLayerOnePositionDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanMoveLayerOnePositionDown(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.MoveLayerOnePositionDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            SourceObject.MoveLayerOnePositionDown(layerId);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanIntelliMoveLayerUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // The Intelli move queries differ from the one-position ones only in which editor
            // method they call; the adapter converts the arguments identically.
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanIntelliMoveLayerUp(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.IntelliMoveLayerUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            SourceObject.IntelliMoveLayerUp(layerId);
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanIntelliMoveLayerDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanIntelliMoveLayerDown(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.IntelliMoveLayerDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            SourceObject.IntelliMoveLayerDown(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.UpdateLayer([MarshalAs(UnmanagedType.Interface)] Rt_LayerStackManager.Interfaces.ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // The whole layer object is passed back for updating, and only the stack id is
            // converted. Because of the as cast, an SDK object that is not an ILayerData reaches
            // UpdateLayer as null.
            SourceObject.UpdateLayer(argLayer as ILayerData, SdkUtils.ImportGuid(argStackId));
        }

        /// <inheritdoc/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.CanDeleteLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // Calls made through the ILsmSdkLayerEditor interface reach this explicit
            // implementation. The public CanDeleteLayer above performs the identical conversion
            // for callers holding the class type.
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            return SourceObject.CanDeleteLayer(layerId);
        }

        /// <inheritdoc/>
        void Rt_LayerStackManager.Interfaces.ILsmSdkLayerEditor.DeleteLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            LayerId layerId = new LayerId(SdkUtils.ImportGuid(argLayerId), SdkUtils.ImportGuid(argStackId));
            // Deletion is forwarded without the adapter first checking CanDeleteLayer.
            SourceObject.DeleteLayer(layerId);
        }
    }
}
