/*
 * Defines the compatibility entry type and three subclasses. They add a constraint-manager
 * feature, a data type, or a rule kind with unsupported attributes. The base class converts to and
 * from a pipe-delimited key=value string: ToString writes the six base fields, and the string
 * constructor reads them back through ParameterUtils, throwing when a required key is missing or
 * unparsable. Subclass fields are not part of that string, so a round trip through it yields a
 * plain CompatibilityData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using RT_PCB;

namespace Melnotro.Sch.HTMLReports.FileVersionInfo
{
    public class CompatibilityData : ICompatibilityData
    {
        /// <summary>
        /// Key names shared by ToParameters and FromParameters; both must use the same names for a
        /// string to round-trip.
        /// </summary>
        private const string GuidParam = "Guid";
        private const string DocumentTypeParam = "DocumentType";
        private const string MinorVersionParam = "MinorVersion";
        private const string ReleaseVersionParam = "ReleaseVersion";
        private const string CompatibilityTypeParam = "CompatibilityType";
        private const string MessageParam = "Message";

        public Guid Guid { get; private set; }
        public int MinorVersion { get; private set; }
        public string Message { get; private set; }
        public string ReleaseVersion { get; private set; }
        public CompatibilityType CompatibilityType { get; private set; }
        public FileVersionDocumentType DocumentType { get; private set; }

        public CompatibilityData(Guid guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, CompatibilityType compatibilityType, string message)
        {
            Guid = guid;
            DocumentType = documentType;
            MinorVersion = minorVersion;
            ReleaseVersion = releaseVersion;
            CompatibilityType = compatibilityType;
            Message = message;
        }

        /// <summary>
        /// Turns a string produced by ToString back into an entry. Guid, MinorVersion,
        /// ReleaseVersion, CompatibilityType and Message are required. A missing key, or a
        /// non-integer MinorVersion or CompatibilityType, throws ArgumentException.
        /// </summary>
        public CompatibilityData(string parameters)
        {
            if (!FromParameters(parameters))
            {
                throw new ArgumentException("Can not parse parameters: [" + parameters + "]");
            }
        }

        /// <summary>
        /// Writes enums as their integer values and puts Message last, giving the shape
        /// "Guid=...|DocumentType=&lt;n&gt;|MinorVersion=3|ReleaseVersion=21.9.0|CompatibilityType=&lt;n&gt;|Message=...".
        /// </summary>
        private string ToParameters()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append($"{GuidParam}={Guid}|");
            sb.Append($"{DocumentTypeParam}={(int)DocumentType}|");
            sb.Append($"{MinorVersionParam}={MinorVersion}|");
            sb.Append($"{ReleaseVersionParam}={ReleaseVersion}|");
            sb.Append($"{CompatibilityTypeParam}={(int)CompatibilityType}|");
            sb.Append($"{MessageParam}={Message}");
            return sb.ToString();
        }

        private bool FromParameters(string parameters)
        {
            bool res = true;
            var values = ParameterUtils.ParseParametersStateString(parameters);
            res &= ParameterUtils.Process(values, GuidParam, v =>
            {
                res &= Guid.TryParse(v, out var guid);
                Guid = guid;
            });
            // DocumentType is optional. When it is absent or not an integer it falls back to
            // SchDoc, and that does not count as a failure.
            if (!ParameterUtils.Process(values, DocumentTypeParam, v =>DocumentType = (FileVersionDocumentType)v))
            {
                DocumentType = FileVersionDocumentType.SchDoc;
            }

            // The remaining fields are required. A missing key clears res, but parsing continues,
            // so every field that is present is still assigned.
            res &= ParameterUtils.Process(values, MinorVersionParam, v => MinorVersion = v);
            res &= ParameterUtils.Process(values, ReleaseVersionParam, v => ReleaseVersion = v);
            res &= ParameterUtils.Process(values, CompatibilityTypeParam, v => CompatibilityType = (CompatibilityType)v);
            res &= ParameterUtils.Process(values, MessageParam, v => Message = v);
            return res;
        }

        public override string ToString()
        {
            return ToParameters();
        }
    }

    public class ConstraintManagerConstraintSetCompatibilityData : CompatibilityData, IConstraintManagerConstraintSetCompatibilityData
    {
        public ConstraintManagerFeature Feature { get; }

        public ConstraintManagerConstraintSetCompatibilityData(Guid guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, ConstraintManagerFeature feature, string message) : base(guid, documentType, minorVersion, releaseVersion, compatibilityType, message)
        {
            Feature = feature;
        }
    }

    public class ConstraintManagerDataCompatibilityData : CompatibilityData, IConstraintManagerDataCompatibilityData
    {
        public ConstraintManagerDataType DataType { get; }

        public ConstraintManagerDataCompatibilityData(Guid guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, ConstraintManagerDataType dataType, string message) : base(guid, documentType, minorVersion, releaseVersion, compatibilityType, message)
        {
            DataType = dataType;
        }
    }

    public class ConstraintManagerRuleCompatibilityData : CompatibilityData, IConstraintManagerRuleCompatibilityData
    {
        public TRuleKind AssociatedRuleKind { get; }

        /// <summary>
        /// Compared without regard to case, so "doc" and "DOC" name the same attribute.
        /// </summary>
        public HashSet<string> UnsupportedAttributes { get; }

        public ConstraintManagerRuleCompatibilityData(Guid guid, FileVersionDocumentType documentType, int minorVersion, string releaseVersion, 
            CompatibilityType compatibilityType, string message, TRuleKind associatedRuleKind, params string[] unsupportedAttributes) : base(guid, documentType, minorVersion, releaseVersion, compatibilityType, message)
        {
            AssociatedRuleKind = associatedRuleKind;
            UnsupportedAttributes = new HashSet<string>(unsupportedAttributes, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false if any given attribute is in the unsupported set. With an empty set, as
        /// for the rule entries registered with only a rule kind, every list is supported. Passing
        /// null throws, as HashSet.Overlaps does.
        /// </summary>
        public bool AreAttributesSupported(IEnumerable<string> attributes)
        {
            return !UnsupportedAttributes.Overlaps(attributes);
        }
    }
}
