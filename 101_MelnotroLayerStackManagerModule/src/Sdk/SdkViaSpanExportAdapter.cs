/*
 * Exposes a via span to COM callers through the SDK via-span interface by wrapping the span object
 * and forwarding every call to it. Each getter reads the live span at call time and each setter
 * writes straight back to it, so nothing is cached in the adapter. Guid ids cross the boundary as
 * strings via SdkUtils.ExportGuid and ImportGuid, and the span type is mapped between the internal
 * and SDK enums with SdkUtils.ConvertEnum. The Adapter attribute registers this class as the
 * pairing from IViaSpan to ILsmSdkViaSpan for the adapter factory.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces.Edp;
using static Melnotro.Edp.Classes.Extensions;
using Melnotro.Infrastructure.Adapters;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.Rt;
using Melnotro.LayerStackManager.Utils;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.Sdk
{
    /// <summary>
    /// Export adapter for <see cref="IViaSpan"/>.
    /// It implements the <see cref="ILsmSdkViaSpan"/> interface.
    /// </summary>
    [ComVisible (true)]
    [ClassInterface (ClassInterfaceType.None)]
    [Adapter (typeof (IViaSpan), typeof (ILsmSdkViaSpan))]
    internal class SdkViaSpanExportAdapter : ExportAdapterBase<IViaSpan, ILsmSdkViaSpan>, ILsmSdkViaSpan
    {
        /// <summary>
        /// Creates the instance of the export adapter.
        /// </summary>
        public SdkViaSpanExportAdapter (IViaSpan sourceObject, IAdapterFactory adapterFactory,
            object resolutionContext = null)
            : base (sourceObject, adapterFactory, resolutionContext)
        {
        }

        /// <summary>
        /// Gets the target object.
        /// </summary>
        protected override ILsmSdkViaSpan TargetObjectImpl
        {
            // The adapter implements ILsmSdkViaSpan itself, so it is its own target object.
            get { return this; }
        }

        #region Parameters

        /// <inheritdoc/>
        public string GetState_Id ()
        {
            // The Guid goes out as a string because the COM interface carries ids as BStr values.
            return SdkUtils.ExportGuid(this.SourceObject.Id);
        }

        /// <inheritdoc/>
        public string GetState_StackId()
        {
            return SdkUtils.ExportGuid(this.SourceObject.StackId);
        }

        /// <inheritdoc/>
        public string GetState_CustomName()
        {
            return this.SourceObject.CustomName;
        }

        /// <inheritdoc/>
        public string GetState_AutoName()
        {
            return this.SourceObject.AutoName;
        }

        /// <inheritdoc/>
        public TLsmSdkViaSpanType GetState_Type()
        {
            // The prefix arguments are the mirror of those in SetState_Type, so both directions
            // apply the same prefix to the SDK side only; keep the two calls in step if either
            // changes.
            return SdkUtils.ConvertEnum<ViaSpanType, TLsmSdkViaSpanType>(this.SourceObject.Type, null, "LsmViaSpanType_");
        }

        /// <inheritdoc/>
        public bool GetState_IsSymmetric()
        {
            return this.SourceObject.IsSymmetric;
        }

        /// <inheritdoc/>
        public string GetState_StartLayerId()
        {
            return SdkUtils.ExportGuid(this.SourceObject.StartLayerId);
        }

        /// <inheritdoc/>
        public string GetState_StopLayerId()
        {
            return SdkUtils.ExportGuid(this.SourceObject.StopLayerId);
        }

        /// <inheritdoc/>
        public void SetState_StackId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            // ImportGuid is the inverse of the ExportGuid used by the getter, so a string read
            // from GetState_StackId can be passed back here.
            this.SourceObject.StackId = SdkUtils.ImportGuid(argValue);
        }

        /// <inheritdoc/>
        public void SetState_CustomName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            this.SourceObject.CustomName = argValue;
        }

        /// <inheritdoc/>
        public void SetState_AutoName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            this.SourceObject.AutoName = argValue;
        }

        /// <inheritdoc/>
        public void SetState_Type([In] TLsmSdkViaSpanType argValue)
        {
            // Same conversion as GetState_Type with the source and target enums and prefixes
            // swapped.
            this.SourceObject.Type = SdkUtils.ConvertEnum<TLsmSdkViaSpanType, ViaSpanType>(argValue, "LsmViaSpanType_", null);
        }

        /// <inheritdoc/>
        public void SetState_IsSymmetric([In, MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            // The I1 marshaling receives the COM boolean as a single byte.
            this.SourceObject.IsSymmetric = argValue;
        }

        /// <inheritdoc/>
        public void SetState_StartLayerId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            this.SourceObject.StartLayerId = SdkUtils.ImportGuid(argValue);
        }

        /// <inheritdoc/>
        public void SetState_StopLayerId([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            this.SourceObject.StopLayerId = SdkUtils.ImportGuid(argValue);
        }

        #endregion
    }
}
