/*
 * Stores document annotation settings in private auto-properties that are reachable only through
 * the IDocumentAnnotationOptions get/set method pairs. The constructor seeds defaults, so a fresh
 * instance works without any setter call.
 */
using RT_Annotation;
using RT_Workspace;

namespace Melnotro.Sch.Base.UDM.Adapters;

public class DocumentAnnotationOptionsAdapter : IDocumentAnnotationOptions
{
	private int AnnotationOrder { get; set; }

	private string AnnotationSuffix { get; set; }

	private int AnnotationStartValue { get; set; }

	private bool AnnotationIndexControlEnabled { get; set; }

	private TDocAnnotationScope AnnotationScope { get; set; }

	private bool AnnotationEnabled { get; set; }

	/// <summary>
	/// A new instance has annotation enabled for new parts only, numbering from 1, and an empty
	/// suffix rather than null. Order is -1.
	/// </summary>
	public DocumentAnnotationOptionsAdapter()
	{
		AnnotationEnabled = true;
		AnnotationScope = TDocAnnotationScope.NewOnly;
		AnnotationIndexControlEnabled = false;
		AnnotationStartValue = 1;
		AnnotationSuffix = string.Empty;
		AnnotationOrder = -1;
	}

	public int GetAnnotationStartValue()
	{
		return AnnotationStartValue;
	}

	public string GetAnnotationSuffix()
	{
		return AnnotationSuffix;
	}

	public bool GetAnnotationEnabled()
	{
		return AnnotationEnabled;
	}

	public TDocAnnotationScope GetAnnotationScope()
	{
		return AnnotationScope;
	}

	public bool GetAnnotationIndexControlEnabled()
	{
		return AnnotationIndexControlEnabled;
	}

	public int GetAnnotationOrder()
	{
		return AnnotationOrder;
	}

	/// <summary>
	/// The setters keep values exactly as given and check no range, so a start value of 0 or a null
	/// suffix comes back unchanged from the getters.
	/// </summary>
	public void SetAnnotationStartValue(int argValue)
	{
		AnnotationStartValue = argValue;
	}

	public void SetAnnotationSuffix(string argValue)
	{
		AnnotationSuffix = argValue;
	}

	public void SetAnnotationEnabled(bool argValue)
	{
		AnnotationEnabled = argValue;
	}

	public void SetAnnotationScope(TDocAnnotationScope argValue)
	{
		AnnotationScope = argValue;
	}

	public void SetAnnotationIndexControlEnabled(bool argValue)
	{
		AnnotationIndexControlEnabled = argValue;
	}

	public void SetAnnotationOrder(int argValue)
	{
		AnnotationOrder = argValue;
	}
}
