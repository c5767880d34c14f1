/*
 * Pairs a name with a typed value, printed as Name:Value, the colon form SerializeSettings splits.
 */
namespace SelsaRix.ConfigurationStore.Models
{
	public struct NameValuePair<TValue>
	{
		public string Name { get; set; }
		public TValue Value { get; set; }
		public NameValuePair(string name, TValue value)
		{
			Name = name;
			Value = value;
		}
		public override string ToString()
		{
			return $"{Name}:{Value}";
		}
	}
}
