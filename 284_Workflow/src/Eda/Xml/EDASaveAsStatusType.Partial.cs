using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Workflow.EDA.Xml
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [XmlRootAttribute("EDASaveAsStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDASaveAsStatusType : EDAStatusBaseType {
        private string uIDField;

        private bool saveAsCopyField;

        private bool saveAsCopyFieldSpecified;

        private bool checkInField;

        private bool checkInFieldSpecified;

        private bool nonVariantToVariantConversionField;

        private bool nonVariantToVariantConversionFieldSpecified;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool saveAsCopy {
            get {
                return this.saveAsCopyField;
            }
            set {
                this.saveAsCopyField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool saveAsCopySpecified {
            get {
                return this.saveAsCopyFieldSpecified;
            }
            set {
                this.saveAsCopyFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool checkIn {
            get {
                return this.checkInField;
            }
            set {
                this.checkInField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool checkInSpecified {
            get {
                return this.checkInFieldSpecified;
            }
            set {
                this.checkInFieldSpecified = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool nonVariantToVariantConversion {
            get {
                return this.nonVariantToVariantConversionField;
            }
            set {
                this.nonVariantToVariantConversionField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool nonVariantToVariantConversionSpecified {
            get {
                return this.nonVariantToVariantConversionFieldSpecified;
            }
            set {
                this.nonVariantToVariantConversionFieldSpecified = value;
            }
        }
    }
}
