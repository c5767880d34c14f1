using System.Collections.Generic;
using RT_MBA2.SDK;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// This class implements an SDK array list for objects and an interface defined in the Board Assembly Plugin SDK.
    /// 
    /// The input list should contain only object pointers from the data model.
    /// 
    /// </summary>
    /// <typeparam name="TObject">type of the underlying data model object</typeparam>
    internal class SdkArrayList<TObject> : IMBA2_SDK_ArrayList
    {
        private readonly Document document;
        
        private readonly IReadOnlyList<TObject> sourceList;
        
        public SdkArrayList(Document document, IReadOnlyList<TObject> sourceList)
        {
            this.document = document;
            this.sourceList = sourceList;
        }

        public int GetCount()
        {
            return sourceList.Count;
        }

        public IMBA2_SDK_CoreObject GetItems(int argIndex)
        {
            // Each item is wrapped through the shared per-document cache, so reading the same
            // index twice returns the same adapter while that adapter is alive.
            return SdkHelper.GetAdapter(document, sourceList[argIndex]);
        }
    }
}
