/*
 * Forwards layer-stack edits and their Can queries from COM clients to an ILayerStackEditor,
 * converting each string id into a Guid through SdkUtils and each client stack into
 * ILayerStackData. Booleans cross as one-byte values and ids as BStr strings, as the MarshalAs
 * attributes set. The insert methods wrap the stack the editor returns with the adapter factory
 * before handing it back. Every call goes straight to the wrapped editor.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Adapters;
using Melnotro.LayerStackManager.Services;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(ILayerStackEditor), typeof(ILsmSdkLayerStackEditor))]
    internal class SdkLayerStackEditorExportAdapter : ExportAdapterBase<ILayerStackEditor, ILsmSdkLayerStackEditor>, ILsmSdkLayerStackEditor
    {
        public SdkLayerStackEditorExportAdapter(ILayerStackEditor sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkLayerStackEditor TargetObjectImpl => this;


        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanDeleteStack([MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            return SourceObject.CanDeleteStack(SdkUtils.ImportGuid(argStackId));
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanInsertDefaultStack([MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // The reference id goes to the editor as a Guid? from ImportGuidOrNull, the same
            // conversion InsertDefaultStack uses for it.
            Guid? realRefStackId = SdkUtils.ImportGuidOrNull(argRefStackId);
            return SourceObject.CanInsertDefaultStack(realRefStackId, argInsertBefore);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanInsertStack(
                                    [MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack, [MarshalAs(UnmanagedType.BStr)] string argRefStackId,
                                    [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            // Unlike the default-stack methods, the reference id is read with ImportGuid, which
            // returns a Guid, and is only widened to Guid?, so the editor always receives a value
            // here. InsertStack does the same.
            Guid? realRefStackId = SdkUtils.ImportGuid(argRefStackId);
            // A client stack that does not implement ILayerStackData reaches the editor as null
            // through the as cast, and the same holds for CanUpdateStack, InsertStack and
            // UpdateStack.
            return SourceObject.CanInsertStack((argLayerStack as ILayerStackData), realRefStackId, argInsertBefore);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanMoveStack([MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            return SourceObject.CanMoveStack(SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefStackId), argInsertBefore);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanUpdateStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack)
        {
            return SourceObject.CanUpdateStack(argLayerStack as ILayerStackData);
        }

        public void DeleteStack([MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // Deletion is not checked here; CanDeleteStack is the separate query for whether the
            // editor allows it.
            SourceObject.DeleteStack(SdkUtils.ImportGuid(argStackId));
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ILsmSdkLayerStack InsertDefaultStack([MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore, [MarshalAs(UnmanagedType.BStr)] string argStackId)
        {
            // Besides the reference id, the new stack's own id is also read with ImportGuidOrNull.
            // The created stack is exported so the client gets an ILsmSdkLayerStack rather than
            // the internal object.
            ILayerStack ls = SourceObject.InsertDefaultStack(SdkUtils.ImportGuidOrNull(argRefStackId), argInsertBefore, SdkUtils.ImportGuidOrNull(argStackId));
            return AdapterFactory.ExportObject<ILayerStack, ILsmSdkLayerStack>(ls, null);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ILsmSdkLayerStack InsertStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            Guid? realRefStackId = SdkUtils.ImportGuid(argRefStackId);
            ILayerStack ls = SourceObject.InsertStack((argLayerStack as ILayerStackData), realRefStackId, argInsertBefore);
            return AdapterFactory.ExportObject<ILayerStack, ILsmSdkLayerStack>(ls, null);
        }

        public void MoveStack([MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore)
        {
            SourceObject.MoveStack(SdkUtils.ImportGuid(argStackId), SdkUtils.ImportGuid(argRefStackId), argInsertBefore);
        }

        public void UpdateStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack)
        {
            SourceObject.UpdateStack(argLayerStack as ILayerStackData);
        }
    }
}
