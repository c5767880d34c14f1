/*
 * Relays three stackup edits from COM clients to an IStackupEditor, each to the editor method of
 * the same name, with the stackup argument converted as described on the class.
 */
using System.Runtime.InteropServices;
using Melnotro.Infrastructure.Adapters;
using Melnotro.LayerStackManager.Services;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// Forwards stackup edits from COM clients, passing on the stackup that a stackup exported by this
    /// SDK stands for, or an argument that implements IStackupData.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Adapter(typeof(IStackupEditor), typeof(ILsmSdkStackupEditor))]
    internal class SdkStackupEditorExportAdapter : ExportAdapterBase<IStackupEditor, ILsmSdkStackupEditor>, ILsmSdkStackupEditor
    {
        public SdkStackupEditorExportAdapter(IStackupEditor sourceObject, IAdapterFactory adapterFactory, object resolutionContext = null)
            : base(sourceObject, adapterFactory, resolutionContext)
        {
        }

        protected override ILsmSdkStackupEditor TargetObjectImpl => this;


        [return: MarshalAs(UnmanagedType.I1)]
        public bool CanUpdateStackup([MarshalAs(UnmanagedType.Interface)] ILsmSdkStackup argStackup)
        {
            // A null argStackup fails both tests and passes null to the editor.
            return SourceObject.CanUpdateStackup((argStackup as SdkStackupExportAdapter)?.Stackup ?? argStackup as IStackupData);
        }

        public void MakeStackupSymmetric([MarshalAs(UnmanagedType.Interface)] ILsmSdkStackup argStackup, TLsmSdkStackupSymmetricOptions argSymmetricOptions)
        {
            // The options enum is cast directly, which keeps its numeric value, so
            // TLsmSdkStackupSymmetricOptions and MakeStackupSymmetricOptions must use the same
            // number for each option. No name mapping as with SdkUtils.ConvertEnum happens here.
            SourceObject.MakeStackupSymmetric((argStackup as SdkStackupExportAdapter)?.Stackup ?? argStackup as IStackupData, (MakeStackupSymmetricOptions)argSymmetricOptions);
        }

        public void UpdateStackup([MarshalAs(UnmanagedType.Interface)] ILsmSdkStackup argStackup)
        {
            // UpdateStackup receives the same unwrapped stackup that CanUpdateStackup checks, so
            // the two agree on which object is meant.
            SourceObject.UpdateStackup((argStackup as SdkStackupExportAdapter)?.Stackup ?? argStackup as IStackupData);
        }
    }
}
