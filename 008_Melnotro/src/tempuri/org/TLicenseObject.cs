/*
 * Declares TLicenseObject, a data contract whose DataMember settings shape its serialized form.
 * Most members use EmitDefaultValue=false, so defaults such as null or 0 are left out when
 * writing. ProductGUID and Dependent are IsRequired, so reading a message that lacks either one
 * fails. Explicit Order values fix the element sequence, and ExtensionData keeps unknown elements
 * for round trips.
 */
namespace tempuri.org {
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TLicenseObject", Namespace="http://tempuri.org/")]
    public class TLicenseObject : object, global::System.Runtime.Serialization.IExtensibleDataObject {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ProductGUIDField;
        
        private string UserGUIDField;
        
        private string OrgGUIDField;
        
        /// <summary>
        /// With EmitDefaultValue=false, a UserCount of 0 is not written. Reading a message without
        /// it yields 0 again, so 0 survives a round trip even though it never appears on the wire.
        /// </summary>
        private int UserCountField;
        
        private string LicenseGUIDField;
        
        private System.Nullable<System.DateTime> StartDateField;
        
        private int DurationField;
        
        private MorfikListOfTLicenseObjectN9IXULyb DependentField;
        
        /// <summary>
        /// Nullable with EmitDefaultValue=false: null is omitted, but false is still written,
        /// because the default of Nullable&lt;bool&gt; is null, not false.
        /// </summary>
        private System.Nullable<bool> IsPersonalField;
        
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// ProductGUID and UserGUID have no Order, so they are written first, sorted by name.
        /// Worked sequence: ProductGUID, UserGUID, then OrgGUID (2), UserCount (3), LicenseGUID
        /// (4), StartDate (5), Duration (6), Dependent (7), IsPersonal (8).
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ProductGUID {
            get {
                return this.ProductGUIDField;
            }
            set {
                this.ProductGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UserGUID {
            get {
                return this.UserGUIDField;
            }
            set {
                this.UserGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string OrgGUID {
            get {
                return this.OrgGUIDField;
            }
            set {
                this.OrgGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public int UserCount {
            get {
                return this.UserCountField;
            }
            set {
                this.UserCountField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string LicenseGUID {
            get {
                return this.LicenseGUIDField;
            }
            set {
                this.LicenseGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public System.Nullable<System.DateTime> StartDate {
            get {
                return this.StartDateField;
            }
            set {
                this.StartDateField = value;
            }
        }
        
        /// <summary>
        /// Duration follows the same rule as UserCount: 0 is omitted and reads back as 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public int Duration {
            get {
                return this.DurationField;
            }
            set {
                this.DurationField = value;
            }
        }
        
        /// <summary>
        /// Required without EmitDefaultValue=false, so a null Dependent is still written as a nil
        /// element. A message that has no Dependent element at all is rejected when read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public MorfikListOfTLicenseObjectN9IXULyb Dependent {
            get {
                return this.DependentField;
            }
            set {
                this.DependentField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Nullable<bool> IsPersonal {
            get {
                return this.IsPersonalField;
            }
            set {
                this.IsPersonalField = value;
            }
        }
    }
}
