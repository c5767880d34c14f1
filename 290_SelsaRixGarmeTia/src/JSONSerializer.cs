/*
 * Provides an attribute and a JavaScriptSerializer converter that writes an object's public fields
 * as name/value pairs. Fields marked with NonNullSerializedAttribute are left out when their value
 * is null. The converter claims every type in its own assembly.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace SelsaRix.GarmeTia
{
	static class JSONSerializer
	{
		[AttributeUsage(AttributeTargets.Field)]
		public class NonNullSerializedAttribute : Attribute {}
	}

	internal class NonNullSerializedConverter : JavaScriptConverter
	{
		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			throw new NotImplementedException();
		}

		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			var dict = new Dictionary<string, object>();
			// Only public fields are read, so properties are not written by this converter.
			foreach (var field in obj.GetType().GetFields())
			{
				bool nonNullSerialized = field.IsDefined(typeof (JSONSerializer.NonNullSerializedAttribute), true);
				object val = field.GetValue(obj);
				if (!nonNullSerialized || (val != null))
				{
					dict.Add(field.Name, val);
				}
			}
			return dict;
		}

		public override IEnumerable<Type> SupportedTypes
		{
			get { return GetType().Assembly.GetTypes(); }
		}
	}
}
