/*
 * Exposes a document's annotation settings through IDocumentAnnotationOptions as Get/Set pairs
 * over the adapted DocumentAnnotationOptions. Each getter returns the property as stored and each
 * setter writes it straight back, with no range checks on the integer order or start value. Only
 * the suffix setter passes its string through DXP.StringUtils.Unnull first. The adapted object is
 * fetched through GetAdaptedObject on each call, so nothing is held between calls.
 */
using RT_Annotation;
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using rt_basic;
    using RT_CommonInterfaces;
    using RT_ParameterManager;
    using RT_Workspace;
    using System;
    using WS_BasicDeclarations;
    using WS_Interfaces;

    internal class DocumentAnnotationOptionsAdapter : BaseAdapter, IDocumentAnnotationOptions
    {
        public DocumentAnnotationOptionsAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private DocumentAnnotationOptions AdaptedObject => GetAdaptedObject<DocumentAnnotationOptions>();

        public System.Boolean GetAnnotationEnabled()
        {
            return AdaptedObject.AnnotationEnabled;
        }

        public System.Boolean GetAnnotationIndexControlEnabled()
        {
            return AdaptedObject.AnnotationIndexControlEnabled;
        }

        public System.Int32 GetAnnotationOrder()
        {
            return AdaptedObject.AnnotationOrder;
        }

        public RT_Workspace.TDocAnnotationScope GetAnnotationScope()
        {
            return AdaptedObject.AnnotationScope;
        }

        public System.Int32 GetAnnotationStartValue()
        {
            return AdaptedObject.AnnotationStartValue;
        }

        public System.String GetAnnotationSuffix()
        {
            return AdaptedObject.AnnotationSuffix;
        }

        public void SetAnnotationEnabled(System.Boolean argValue)
        {
            AdaptedObject.AnnotationEnabled = argValue;
        }

        public void SetAnnotationIndexControlEnabled(System.Boolean argValue)
        {
            AdaptedObject.AnnotationIndexControlEnabled = argValue;
        }

        /// <summary>
        /// Any Int32 is accepted, zero and negatives included; this adapter forwards it unchecked.
        /// </summary>
        public void SetAnnotationOrder(System.Int32 argValue)
        {
            AdaptedObject.AnnotationOrder = argValue;
        }

        public void SetAnnotationScope(RT_Workspace.TDocAnnotationScope argValue)
        {
            AdaptedObject.AnnotationScope = argValue;
        }

        /// <summary>
        /// Same as the order setter: the start value is forwarded as given, without bounds.
        /// </summary>
        public void SetAnnotationStartValue(System.Int32 argValue)
        {
            AdaptedObject.AnnotationStartValue = argValue;
        }

        public void SetAnnotationSuffix(System.String argValue)
        {
            // Only this setter wraps its argument with Unnull; the boolean, integer and scope
            // setters assign as given.
            AdaptedObject.AnnotationSuffix = DXP.StringUtils.Unnull(argValue);
        }
    }
}
