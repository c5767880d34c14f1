/*
 * Reads an XML file into the requested type with a new XmlSerializer; the file's root must match
 * what that type's attributes expect.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;

namespace Workflow.EDA
{
	public interface IXmlUtils
	{
		TReturn DeserializeXmlFile<TReturn>(string file);
	}

	[ExcludeFromCodeCoverage]
	public class XmlUtils : IXmlUtils
	{
		public TReturn DeserializeXmlFile<TReturn>(string file)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(TReturn));

			using (var sr = new StreamReader(file))
			{
				return (TReturn) serializer.Deserialize(sr);
			}
		}
	}
}
