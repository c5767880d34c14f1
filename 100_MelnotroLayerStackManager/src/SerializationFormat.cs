/*
 * Describes stackup document formats as a serialization kind plus a version, along with a default
 * file extension and a display name. Equality uses only the kind and the version. The ordering
 * operators compare versions only when the kinds match, so formats of different kinds are neither
 * greater nor less than each other. StackupDocumentFormats defines the known formats, chooses the
 * defaults and builds the default file name and the open and save dialog filters from them.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Melnotro.LayerStackManager
{
	public class StackupDocumentFormat : IComparable
	{
		public StackupDocumentFormat(
			StackupDocumentSerializationFormat serializationFormat, Version version,
			string defaultFileExtension, string displayName)
		{
			SerializationFormat = serializationFormat;
			Version = version;
			DefaultFileExtension = defaultFileExtension;
			DisplayName = displayName;
		}

		public StackupDocumentSerializationFormat SerializationFormat { get; }
		public Version Version { get; }
		public string DefaultFileExtension { get; }
		public string DisplayName { get; }

		public override string ToString() => $"Format={SerializationFormat}, Version={Version}";

		/// <summary>
		/// The extension and display name are ignored, so two instances with the same kind and
		/// version are equal even if their extensions differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is StackupDocumentFormat other)
				if (SerializationFormat.Equals(other.SerializationFormat))
					return Version.Equals(other.Version);
			return false;
		}

		public override int GetHashCode() => SerializationFormat.GetHashCode() ^ Version.GetHashCode();

		/// <summary>
		/// A null left side is equal only to a null right side; otherwise Equals decides, and
		/// Equals returns false for a null right side.
		/// </summary>
		public static bool operator ==(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			if (ReferenceEquals(left, null))
				return ReferenceEquals(right, null);
			return left.Equals(right);
		}

		public static bool operator !=(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			return !(left == right);
		}

		/// <summary>
		/// All four ordering operators return false across kinds: Kvl_8_0 &gt; Xml_1_1 and Kvl_8_0
		/// &lt; Xml_1_1 are both false.
		/// </summary>
		public static bool operator >(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			return left.SerializationFormat == right.SerializationFormat && left.Version > right.Version;
		}

		public static bool operator >=(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			return left.SerializationFormat == right.SerializationFormat && left.Version >= right.Version;
		}

		public static bool operator <(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			return left.SerializationFormat == right.SerializationFormat && left.Version < right.Version;
		}

		public static bool operator <=(StackupDocumentFormat left, StackupDocumentFormat right)
		{
			return left.SerializationFormat == right.SerializationFormat && left.Version <= right.Version;
		}

		/// <summary>
		/// Comparing across kinds returns 0 even though Equals is false; for example,
		/// Kvl_8_0.CompareTo(Xml_1_0) is 0. A null or non-format argument throws ArgumentException.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is StackupDocumentFormat f)
			{
				if (this > f)
					return 1;
				if (this < f)
					return -1;
			}
			else
				throw new ArgumentException($"Can not compare {this} with {obj}");

			return 0;
		}
	}

	public static class StackupDocumentFormats
	{
		public static readonly StackupDocumentFormat Kvl_8_0 =
			new StackupDocumentFormat(StackupDocumentSerializationFormat.KeyValueList,
				Version.Parse("8.0.0.0"), ".stackup", "Stackup Document");

		public static readonly StackupDocumentFormat Xml_1_0 =
			new StackupDocumentFormat(StackupDocumentSerializationFormat.Xml, Version.Parse("1.0.0.0"),
				".lsx", "Xml Stackup Document");

		public static readonly StackupDocumentFormat Xml_1_1 =
			new StackupDocumentFormat(StackupDocumentSerializationFormat.Xml, Version.Parse("1.1.0.0"),
				".stackupx", "Xml Stackup Document");

		public static readonly StackupDocumentFormat XmlExt_1_1 =
			new StackupDocumentFormat(StackupDocumentSerializationFormat.XmlExt, Version.Parse("1.1.0.0"),
				".stackupext", "Extended Xml Stackup Document");

		/// <summary>
		/// Default and KvlDefault both return Kvl_8_0.
		/// </summary>
		public static StackupDocumentFormat KvlDefault => Kvl_8_0;
		public static StackupDocumentFormat XmlDefault => Xml_1_1;
		public static StackupDocumentFormat Default => Kvl_8_0;
		public static StackupDocumentFormat XmlExtended => XmlExt_1_1;

		/// <summary>
		/// Static fields initialise in textual order, so this field must stay below Kvl_8_0; it
		/// yields "Unnamed.stackup".
		/// </summary>
		public static readonly string DefaultDocumentFileName =
			Path.ChangeExtension("Unnamed", Default.DefaultFileExtension);

		#region Static File Dialog Filters

		/// <summary>
		/// Lists all four defined formats, including the extended XML format.
		/// </summary>
		public static readonly IEnumerable<StackupDocumentFormat> AllFormats = new[] { Kvl_8_0, Xml_1_0, Xml_1_1, XmlExt_1_1 };

		/// <summary>
		/// Each string is the label and patterns joined by '|'. The first filter has a null Format,
		/// and the XML filter maps both .stackupx and .lsx to XmlDefault.
		/// </summary>
		public static readonly FileDialogFilter[] FileOpenFilters =
		{
			new FileDialogFilter(null, "All Stackup Documents|*.stackup;*.stackupx;*.lsx"),
			new FileDialogFilter(KvlDefault, "Default Stackup Documents|*.stackup"),
			new FileDialogFilter(XmlDefault, "Xml Stackup Documents|*.stackupx;*.lsx")
		};

		/// <summary>
		/// Saving offers only the two default formats.
		/// </summary>
		public static readonly FileDialogFilter[] FileSaveFilters =
		{
			new FileDialogFilter(KvlDefault, "Stackup Document|*.stackup"),
			new FileDialogFilter(XmlDefault, "Xml Stackup Document|*.stackupx")
		};

		#endregion
	}

	/// <summary>
	/// Pairs a dialog filter string with the format it selects, which may be null.
	/// </summary>
	public class FileDialogFilter
	{
		public FileDialogFilter(StackupDocumentFormat format, string filterString)
		{
			Format = format;
			FilterString = filterString;
		}

		public StackupDocumentFormat Format { get; }
		public string FilterString { get; }
	}
}
