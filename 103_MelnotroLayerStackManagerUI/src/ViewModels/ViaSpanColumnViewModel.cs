/*
 * Shows one via span as a grid column, using the span's auto name as the header and flagging a
 * symmetric span that overlaps its master span. While subscribed, it listens for aggregated
 * stackup document messages and refreshes from the source span when a relevant change arrives. The
 * constructor stores the span and makes it the external validation target. Validation then reports
 * only the document's annotations for that span.
 */
using System.Linq;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.Messages;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
   public class ViaSpanColumnViewModel : ViaSpanColumnViewModelBase
   {
      private string header;
      private bool isSymmetricOverlapped;

      public ViaSpanColumnViewModel(DocumentViewChildViewModelBase parentViewModel, IViaSpan viaSpan)
         : base(parentViewModel, ViaSpanColumnType.ViaSpan)
      {
         SourceViaSpan = viaSpan;
         ValidationManager.ExternalValidationTarget = viaSpan;
      }

      private IViaSpan SourceViaSpan { get; }

      public ViaSpanId ViaSpanId => SourceViaSpan.ViaSpanId;

      public override string Header
      {
         get => header;
         protected set => this.SetAndNotify(ref header, value);
      }

      public bool IsSymmetricOverlapped
      {
         get => isSymmetricOverlapped;
         protected set => this.SetAndNotify(ref isSymmetricOverlapped, value);
      }

      protected override void SubscribeMessenger()
      {
         base.SubscribeMessenger();
         Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
      }

      protected override void UnsubscribeMessenger()
      {
         base.UnsubscribeMessenger();
         Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
      }

      private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
      {
         // Messages about other documents are ignored.
         if (message.DocumentId != Document.DocumentId)
            return;

         // Stack, layer, via span or general stackup changes trigger a refresh, and other message
         // kinds leave the column as it is.
         if (message.HasStackMessages ||
             message.HasLayerMessages ||
             message.HasViaSpanMessages ||
             message.GetMessages<StackupChangedMessage>().Any())
         {
            UpdateFromSource();
         }
      }

      /// <summary>
      /// A span counts as valid only while the document's current stackup still returns it for its
      /// id.
      /// </summary>
      private bool IsValidSourceObject()
      {
         return Document.Stackup.GetViaSpan(SourceViaSpan.ViaSpanId) != null;
      }

      protected override void UpdateFromSourceCore(bool initializing)
      {
         base.UpdateFromSourceCore(initializing);

         // Once the span is gone from the stackup, Header and IsSymmetricOverlapped keep their
         // previous values instead of being read from the removed span.
         if (!IsValidSourceObject())
            return;

         Header = SourceViaSpan.AutoName;
         // Because of the short-circuit &&, the overlap check runs only for symmetric spans, and a
         // non-symmetric span is always false.
         IsSymmetricOverlapped = SourceViaSpan.IsSymmetric && IsSymmetricLayerSpanOverlapped();
      }

      private bool IsSymmetricLayerSpanOverlapped()
      {
         ILayerStackInfo layerStackInfo = Document.Stackup.GetLayerStackInfo(ViaSpanId.StackId);
         // The check compares this span with the master span that the layer stack pairs it with,
         // in the stack named by the span's own id.
         ILayerSpanData masterLayerSpan = layerStackInfo.GetSymmetricMasterLayerSpan(SourceViaSpan);
         return layerStackInfo.AreLayerSpansOverlapped(SourceViaSpan, masterLayerSpan);
      }

      protected override IValidationResult ExternalValidateCore()
      {
         // Builds a result from the document's shared validation context, holding only the
         // annotations that target this span.
         return new ValidationResult(Document.ValidationResult.ValidationContext, Document.ValidationResult.GetAnnotationsForTarget(SourceViaSpan));
      }

      public override string ToString()
      {
         return Header;
      }
   }
}
