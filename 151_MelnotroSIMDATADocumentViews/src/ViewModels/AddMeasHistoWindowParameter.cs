/*
 * Models one filter parameter row. Its choices are the "All" entry followed by the supplied
 * values, and it remembers a separate "stored" choice. Setting SelectedValue through the property
 * also records it as stored. SelectAllValues(store: false) can switch to "All" for a while, so
 * that SelectStoredValue can later bring back the earlier pick.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;

namespace Melnotro.SimData.DocumentViews.ViewModels;

public class AddMeasHistoWindowParameter : NotifyPropertyChangedBase
{
	public const string ValueAll = "All";

	private string selectedValue;
	private string storedValue;
	private bool isEnabled;

	public string Name { get; set; }
	public string SelectedValue
	{
		get => selectedValue;
		set => SetValue(value, store: true);
	}
	public ObservableCollectionEx<string> AvailableValues { get; }
	public bool IsEnabled
	{
		get => isEnabled;
		set => Set(ref isEnabled, value);
	}

	public AddMeasHistoWindowParameter(string name, List<string> values)
	{
		Name = name;

		AvailableValues = new ObservableCollectionEx<string>();
		// Suppressing change events means the "All" entry and all the values land as one batch.
		using (AvailableValues.DeclareSuppressChangeEventsBlock())
		{
			AvailableValues.Add(ValueAll);
			AvailableValues.AddRange(values);
		}

		SelectFirstValue();
	}

	public void SelectAllValues(bool store)
	{
		// This relies on the constructor having put ValueAll at index 0.
		var allValue = AvailableValues.First();
		SetValue(allValue, store);
	}

	public void SelectStoredValue()
	{
		if (!string.IsNullOrEmpty(storedValue))
		{
			SelectedValue = storedValue;
		}
	}

	private void SelectFirstValue()
	{
		if (AvailableValues.Count > 1)
		{
			// The first value is "All".
			SelectedValue = AvailableValues[1];
		}
		else
		{
			// Unless there are no values to select from, then "All" is it.
			SelectAllValues(store: true);
		}
	}

	/// <summary>
	/// This writes the field directly and then raises the notification itself, so callers can
	/// choose whether the stored value is also replaced.
	/// </summary>
	private void SetValue(string value, bool store)
	{
		if (store)
		{
			storedValue = value;
		}

		selectedValue = value;
		OnPropertyChanged(nameof(SelectedValue));
	}
}
