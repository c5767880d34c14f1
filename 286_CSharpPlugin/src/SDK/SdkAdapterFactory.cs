/*
 * Turns a data model object or an SDK id struct into the matching SdkObjectAdapter bound to one
 * Document; SdkAdapterCache calls CreataAdapter when it holds no live adapter for an object.
 */
using System;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// This class creates SDK adapters for data model objects.
    /// </summary>
    internal class SdkAdapterFactory
    {
        private readonly Document document;

        public SdkAdapterFactory(Document document)
        {
            this.document = document;
        }

        public SdkObjectAdapter CreataAdapter(object obj)
        {
            if(obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            
            // Types are tested in this order and the first match wins; SdkComponent, SdkMatingItem
            // and SdkFace are structs, so they arrive boxed and the cache dictionary matches them
            // by field values rather than by reference.
            if(obj is MBA2DocumentDataModel dataModel)
            {
                return new SdkDataModelAdapter(document, dataModel);
            }
            
            if(obj is SDK.SdkComponent sdkIdResolver)
            {
                return new SdkComponentAdapter(document, sdkIdResolver);
            }

            if (obj is PCBLoad.PartDesignData partData)
            {
                return new SdkPartAdapter(document, partData);
            }

            if (obj is Parts.Matings.MatingPair matingPair)
            {
                return new SdkMatingPairAdapter(document, matingPair);
            }

            if(obj is SDK.SdkMatingItem sdkMatingItem)
            {
                return new SdkMatingItemAdapter(document, sdkMatingItem);
            }
            
            if (obj is SDK.SdkFace sdkFace)
            {
                return new SdkFaceAdapter(document, sdkFace);
            }

            // Any type not matched above ends here with a plain Exception naming its runtime type.
            throw new Exception($"Can't create SDK adapter for object of type {obj?.GetType()}");
        }
    }
}
