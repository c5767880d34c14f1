/*
 * Base for the items in the object class tree, holding a display name, a scope type and edit
 * flags. Renaming marks the item modified, and toggling name editing calls a virtual hook that
 * derived items use to re-announce properties that depend on it.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Common.ObjectClasses.Items;

public class BaseObjectClassViewModel : ViewModelBase
{
	private string name;
	private ScopeType scopeType;
	private bool isModified;
	private bool isEditingName;

	public BaseObjectClassViewModel(string name, ScopeType scopeType)
	{
		this.name = name;
		this.scopeType = scopeType;
	}

	#region Properties
	public ScopeType ScopeType
	{
		get => this.scopeType;
		private set => this.Set(ref this.scopeType, value);
	}

	public string Name
	{
		get => this.name;
		set => this.SetAndRun(ref this.name, value, () => IsModified = true);
	}

	public override bool IsModified
	{
		get => this.isModified;
		protected set => this.Set(ref this.isModified, value);
	}
	
	public bool IsEditingName
	{
		get => this.isEditingName;
		set => this.SetAndRun(ref this.isEditingName, value, this.UpdateDependentProperties);
	}

	protected virtual void UpdateDependentProperties()
	{
	}
	

	/// <summary>
	/// Defaults for items that wrap no scope: no source object, and treated as predefined.
	/// </summary>
	public virtual IScopeData GetSourceObject()
	{
		return null;
	}

	public virtual bool IsPredefined => true;

	/// <summary>
	/// Joins the localized scope type name, a space and the localized word for classes.
	/// </summary>
	public string ClassType => LocalizationHelper.GetLocalizedString(scopeType) + " " + Properties.Resources.ViewModel_ScopeType_Classes;
	#endregion
}
