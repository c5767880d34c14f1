/*
 * Holds a string key and a string value, both assigned together by the constructor.
 */
using Melnotro.Controls.Wpf;


namespace Plugins.RevisionAspects.Previews.Wpf;


public class AspectParameter : NotifyPropertyChangedBase
{
	public AspectParameter(string key, string value)
	{
		Key = key;
		Value = value;
	}

	public string Key { get; set; }
	public string Value { get; set; }
}
