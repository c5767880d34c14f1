using Melnotro.Designer.InteractiveProperties.Contracts;
using RT_MBA.DataModel;
using Melnotro.Designer.InteractiveProperties.DataModel;
using InteractiveProperties.Providers.MBA.DataModel.Wrappers;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel
{
	/// <remarks>
	/// This class is only here to smooth out the type of parentObject, since access to it is ubiquitous.
	/// </remarks>
	public class MbaBaseDataObject : BaseDataObject, IDocumentHolder
	{
		public MbaBaseDataObject()
		{
		}

		public MbaBaseDataObject(
			object parentObject,
			IDataObjectHelper dataObjectHelper) : base(parentObject, dataObjectHelper)
		{
		}

		public override DataObjectDomain GetDomain() => DataObjectDomain.MBA;

		/// <summary>
		/// Null when the parent is not an MBA core object, and Document then throws on access.
		/// </summary>
		protected IMBA_CoreObjectDataModel ParentObject => base.ParentObject as IMBA_CoreObjectDataModel;
		public IMBA_DocumentDataModel Document => ParentObject.GetDocument();
	}
}
