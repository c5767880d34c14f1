using RT_MBA.DataModel;
using RT_MBA2.SDK;
using RT_MBA.Types;
using CSharpPlugin.Parts.Matings;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// Implements SDK data model adapter that serves as a connection point between the data model and SDK API
    /// </summary>
    internal class SdkDataModelAdapter : SdkObjectAdapter, IMBA2_SDK_DataModel
    {
        public SdkDataModelAdapter(Document document, MBA2DocumentDataModel dataModel) : base(document, dataModel, TMBAObjectKind.okDocument)
        {
        }

        public MBA2DocumentDataModel DataModel => (MBA2DocumentDataModel)AssociatedObject;

        public IMBA2_SDK_ArrayList GetParts()
        {
            return new SdkArrayList<IMBA_PartDataModel>(Document, DataModel.GetSuperAssembliesList());
        }

        public IMBA2_SDK_ArrayList GetMates()
        {
            return new SdkArrayList<MatingPair>(Document, DataModel.GetMates().GetMatesList());
        }
    }
}
