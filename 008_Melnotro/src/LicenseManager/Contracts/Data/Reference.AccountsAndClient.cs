/*
 * Declares data contracts that DataContractSerializer reads and writes under the names and
 * namespace set in each DataContractAttribute. Three result types extend tempuri.org.PRT_Result,
 * an on-demand lease type extends tempuri.org.LIC_LeasedLicense, account and contact records
 * extend tempuri.org.PRT_Object, and a permission map extends tempuri.org.PRT_DBObject. Every
 * property only stores and returns its backing field, so no value is checked, trimmed or converted
 * inside these types; only the IsRequired flags add rules, and those are enforced by the
 * serializer. After the namespace block, LicenseManagerRoutingServiceClient passes each
 * ILicenseManagerRoutingService call unchanged to the WCF channel of its ClientBase.
 */
namespace LicenseManager.Contracts.Data {
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors instead of into them. The
    /// wire name comes from the DataContractAttribute Name, not from the class, so renaming the
    /// class leaves the message format unchanged while editing Name breaks peers that expect the
    /// old name.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Result_AccountDetails", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class Result_AccountDetails : tempuri.org.PRT_Result {
        
        /// <summary>
        /// Holds whatever the serializer or a caller last assigned; it stays null when a response
        /// carries no Accounts element, because the DataMember below is optional.
        /// </summary>
        private tempuri.org.MorfikListOfPrtAccountlyhNaBZO AccountsField;
        
        /// <summary>
        /// Not marked IsRequired, so a response without an Accounts element still deserializes and
        /// Accounts is simply null. Code reading this result has to check for null before using it,
        /// unlike Contacts in Result_ContactDetails, where a missing element makes deserialization
        /// fail.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public tempuri.org.MorfikListOfPrtAccountlyhNaBZO Accounts {
            get {
                return this.AccountsField;
            }
            set {
                this.AccountsField = value;
            }
        }
    }
    
    /// <summary>
    /// Carries contact records the same way Result_AccountDetails carries accounts, with one
    /// difference: its payload member is required, so a message without it is rejected instead of
    /// yielding a null.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Result_ContactDetails", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class Result_ContactDetails : tempuri.org.PRT_Result {
        
        private tempuri.org.MorfikListOfPrtContactlyhNaBZO ContactsField;
        
        /// <summary>
        /// IsRequired=true makes DataContractSerializer throw a SerializationException when it
        /// reads a Result_ContactDetails that has no Contacts element. EmitDefaultValue is left at
        /// true, so writing an instance whose Contacts is null still emits the element as nil, and
        /// reading that back succeeds with Contacts null. Presence is required, not a value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public tempuri.org.MorfikListOfPrtContactlyhNaBZO Contacts {
            get {
                return this.ContactsField;
            }
            set {
                this.ContactsField = value;
            }
        }
    }
    
    /// <summary>
    /// Returns one identifier string on top of the members inherited from tempuri.org.PRT_Result;
    /// nothing in this type ties the GUID to the outcome recorded in those inherited members.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Result_AddUpdate", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class Result_AddUpdate : tempuri.org.PRT_Result {
        
        /// <summary>
        /// Kept as a plain string, so nothing here parses it or checks its format; any text,
        /// including an empty string, passes through unchanged.
        /// </summary>
        private string GUIDField;
        
        /// <summary>
        /// Required in the same way as Contacts above: a message missing the GUID element fails to
        /// deserialize, while a nil GUID element is accepted and yields null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                this.GUIDField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds two required members to tempuri.org.LIC_LeasedLicense. DataContractSerializer writes
    /// the base contract's members before these two, and within this class it orders them by name,
    /// LicenseAssignmentGUID then SeatCountExceeded.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LIC_LeasedLicense_OnDemand", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class LIC_LeasedLicense_OnDemand : tempuri.org.LIC_LeasedLicense {
        
        /// <summary>
        /// String identifier with no format check, stored exactly as received or assigned.
        /// </summary>
        private string LicenseAssignmentGUIDField;
        
        /// <summary>
        /// A new instance starts with false, the bool default, until a caller or the serializer
        /// sets it.
        /// </summary>
        private bool SeatCountExceededField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LicenseAssignmentGUID {
            get {
                return this.LicenseAssignmentGUIDField;
            }
            set {
                this.LicenseAssignmentGUIDField = value;
            }
        }
        
        /// <summary>
        /// Because this bool is required, a message lacking the SeatCountExceeded element is
        /// rejected during deserialization instead of quietly becoming false. So a false value read
        /// from a message means the sender actually wrote false, which is not true of the optional
        /// bools on PrtAccount and PrtContact.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool SeatCountExceeded {
            get {
                return this.SeatCountExceededField;
            }
            set {
                this.SeatCountExceededField = value;
            }
        }
    }
    
    /// <summary>
    /// Every member here is optional, so an absent string member deserializes as null and an absent
    /// bool member as false. With no Order set, the serializer writes the PRT_Object members first,
    /// then these members sorted by name in ordinal order, which matches their declaration order.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PrtAccount", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class PrtAccount : tempuri.org.PRT_Object {
        
        private string AccountGUIDField;
        
        private string AccountNameField;
        
        private string AccountNumberField;
        
        /// <summary>
        /// Travels under exactly this name, underscores included. In ordinal order it sorts after
        /// AccountNumber because the eighth characters compare as '_' (0x5F) against 'N' (0x4E), so
        /// renaming it would also move its position in the serialized output.
        /// </summary>
        private string Account_Record_Type_formulaField;
        
        /// <summary>
        /// Billing and shipping address parts are separate free-text strings. Nothing in this class
        /// copies one set to the other or checks them against each other, so a shipping address
        /// left unset stays null even when the billing fields are filled.
        /// </summary>
        private string BillingCityField;
        
        private string BillingCountryField;
        
        private string BillingCountyField;
        
        private string BillingPostalCodeField;
        
        private string BillingStateField;
        
        private string BillingStreetField;
        
        /// <summary>
        /// Currency is free text on the account, while PrtContact holds a CurrencyGUID instead.
        /// Neither type converts between the two forms.
        /// </summary>
        private string CurrencyField;
        
        private string CustomerNumberField;
        
        private string FaxField;
        
        /// <summary>
        /// IsActive and IsDeleted are independent flags. Nothing here keeps them consistent, so an
        /// instance can be both active and deleted if a sender or caller sets it that way.
        /// </summary>
        private bool IsActiveField;
        
        private bool IsDeletedField;
        
        private bool IsEducationalField;
        
        /// <summary>
        /// Holds another identifier as a bare string. It is neither resolved nor validated here, so
        /// a ParentGUID that matches no account still deserializes without error.
        /// </summary>
        private string ParentGUIDField;
        
        private string PhoneField;
        
        /// <summary>
        /// PrtContact has its own ShipInstallationDisks member. The two are stored separately, and
        /// neither type reads the other's value.
        /// </summary>
        private bool ShipInstallationDisksField;
        
        private string ShippingCityField;
        
        private string ShippingCountryField;
        
        private string ShippingCountyField;
        
        private string ShippingPostalCodeField;
        
        private string ShippingStateField;
        
        private string ShippingStreetField;
        
        private string SiteField;
        
        private string WebsiteField;
        
        /// <summary>
        /// Optional like every member of this class, so an account read from a message without this
        /// element has a null AccountGUID rather than causing an error.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountGUID {
            get {
                return this.AccountGUIDField;
            }
            set {
                this.AccountGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountName {
            get {
                return this.AccountNameField;
            }
            set {
                this.AccountNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Account_Record_Type_formula {
            get {
                return this.Account_Record_Type_formulaField;
            }
            set {
                this.Account_Record_Type_formulaField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingCity {
            get {
                return this.BillingCityField;
            }
            set {
                this.BillingCityField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingCountry {
            get {
                return this.BillingCountryField;
            }
            set {
                this.BillingCountryField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingCounty {
            get {
                return this.BillingCountyField;
            }
            set {
                this.BillingCountyField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingPostalCode {
            get {
                return this.BillingPostalCodeField;
            }
            set {
                this.BillingPostalCodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingState {
            get {
                return this.BillingStateField;
            }
            set {
                this.BillingStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BillingStreet {
            get {
                return this.BillingStreetField;
            }
            set {
                this.BillingStreetField = value;
            }
        }
        
        /// <summary>
        /// Any string is accepted, including null when the element is absent from the message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                this.CurrencyField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerNumber {
            get {
                return this.CustomerNumberField;
            }
            set {
                this.CustomerNumberField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this.FaxField;
            }
            set {
                this.FaxField = value;
            }
        }
        
        /// <summary>
        /// Worked case: a message that omits IsActive deserializes to false, the same as one that
        /// sends false explicitly, so false here cannot tell "inactive" apart from "not sent".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                this.IsActiveField = value;
            }
        }
        
        /// <summary>
        /// The same absent-means-false rule holds: omitting IsDeleted reads back as false, not as
        /// an unknown state.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                this.IsDeletedField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEducational {
            get {
                return this.IsEducationalField;
            }
            set {
                this.IsEducationalField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentGUID {
            get {
                return this.ParentGUIDField;
            }
            set {
                this.ParentGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                this.PhoneField = value;
            }
        }
        
        /// <summary>
        /// Optional bool: absent in the message gives false, so a sender that leaves it out turns
        /// the flag off for this instance.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShipInstallationDisks {
            get {
                return this.ShipInstallationDisksField;
            }
            set {
                this.ShipInstallationDisksField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingCity {
            get {
                return this.ShippingCityField;
            }
            set {
                this.ShippingCityField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingCountry {
            get {
                return this.ShippingCountryField;
            }
            set {
                this.ShippingCountryField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingCounty {
            get {
                return this.ShippingCountyField;
            }
            set {
                this.ShippingCountyField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingPostalCode {
            get {
                return this.ShippingPostalCodeField;
            }
            set {
                this.ShippingPostalCodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingState {
            get {
                return this.ShippingStateField;
            }
            set {
                this.ShippingStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ShippingStreet {
            get {
                return this.ShippingStreetField;
            }
            set {
                this.ShippingStreetField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Site {
            get {
                return this.SiteField;
            }
            set {
                this.SiteField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Website {
            get {
                return this.WebsiteField;
            }
            set {
                this.WebsiteField = value;
            }
        }
    }
    
    /// <summary>
    /// Shares the tempuri.org.PRT_Object base with PrtAccount. Its only link to an account is the
    /// AccountGUID string, which is stored as given and never looked up, and all members are
    /// optional under the same null and false defaults as PrtAccount.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PrtContact", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class PrtContact : tempuri.org.PRT_Object {
        
        private string AccountGUIDField;
        
        private bool ActiveField;
        
        private string ContactNameField;
        
        private string CurrencyGUIDField;
        
        private string EmailField;
        
        private bool EmailOptOutField;
        
        /// <summary>
        /// EmailSalutation and its five suffixed variants are six independent strings. Nothing here
        /// picks a variant, and nothing falls back to EmailSalutation when a variant is null.
        /// </summary>
        private string EmailSalutationField;
        
        private string EmailSalutationCHField;
        
        private string EmailSalutationENField;
        
        private string EmailSalutationFRField;
        
        private string EmailSalutationGEField;
        
        private string EmailSalutationJPField;
        
        /// <summary>
        /// The value passes through as an opaque string; this type neither encrypts nor decrypts
        /// it.
        /// </summary>
        private string EncryptedIdField;
        
        /// <summary>
        /// Kept as a string rather than a bool, so any text the sender supplies is kept verbatim.
        /// </summary>
        private string EvaluationModeField;
        
        private string FaxField;
        
        private string FirstNameField;
        
        private bool HardwareTesterField;
        
        private string LanguageGUIDField;
        
        private string LastNameField;
        
        private string LeadSourceField;
        
        private string MailingCityField;
        
        private string MailingCountryField;
        
        private string MailingCountyField;
        
        private string MailingPostalCodeField;
        
        private string MailingStateField;
        
        private string MailingStreetField;
        
        private string MobilePhoneField;
        
        /// <summary>
        /// OptInMaterial and OptInProducts are strings, while EmailOptOut is a bool. Nothing here
        /// relates the opt-in strings to the opt-out flag.
        /// </summary>
        private string OptInMaterialField;
        
        private string OptInProductsField;
        
        private string PhoneField;
        
        private string ProductInterestsField;
        
        private bool ProfileEnabledField;
        
        private string SalutationField;
        
        private bool ShipInstallationDisksField;
        
        private string TitleField;
        
        private string UserGUIDField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountGUID {
            get {
                return this.AccountGUIDField;
            }
            set {
                this.AccountGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Active {
            get {
                return this.ActiveField;
            }
            set {
                this.ActiveField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ContactName {
            get {
                return this.ContactNameField;
            }
            set {
                this.ContactNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyGUID {
            get {
                return this.CurrencyGUIDField;
            }
            set {
                this.CurrencyGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        /// <summary>
        /// Optional bool: a message without EmailOptOut reads back as false, the same as an
        /// explicit false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmailOptOut {
            get {
                return this.EmailOptOutField;
            }
            set {
                this.EmailOptOutField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutation {
            get {
                return this.EmailSalutationField;
            }
            set {
                this.EmailSalutationField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutationCH {
            get {
                return this.EmailSalutationCHField;
            }
            set {
                this.EmailSalutationCHField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutationEN {
            get {
                return this.EmailSalutationENField;
            }
            set {
                this.EmailSalutationENField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutationFR {
            get {
                return this.EmailSalutationFRField;
            }
            set {
                this.EmailSalutationFRField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutationGE {
            get {
                return this.EmailSalutationGEField;
            }
            set {
                this.EmailSalutationGEField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSalutationJP {
            get {
                return this.EmailSalutationJPField;
            }
            set {
                this.EmailSalutationJPField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EncryptedId {
            get {
                return this.EncryptedIdField;
            }
            set {
                this.EncryptedIdField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EvaluationMode {
            get {
                return this.EvaluationModeField;
            }
            set {
                this.EvaluationModeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax {
            get {
                return this.FaxField;
            }
            set {
                this.FaxField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        /// <summary>
        /// Absent in the message gives false, like every other optional bool on this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HardwareTester {
            get {
                return this.HardwareTesterField;
            }
            set {
                this.HardwareTesterField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LanguageGUID {
            get {
                return this.LanguageGUIDField;
            }
            set {
                this.LanguageGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LeadSource {
            get {
                return this.LeadSourceField;
            }
            set {
                this.LeadSourceField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingCity {
            get {
                return this.MailingCityField;
            }
            set {
                this.MailingCityField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingCountry {
            get {
                return this.MailingCountryField;
            }
            set {
                this.MailingCountryField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingCounty {
            get {
                return this.MailingCountyField;
            }
            set {
                this.MailingCountyField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingPostalCode {
            get {
                return this.MailingPostalCodeField;
            }
            set {
                this.MailingPostalCodeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingState {
            get {
                return this.MailingStateField;
            }
            set {
                this.MailingStateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MailingStreet {
            get {
                return this.MailingStreetField;
            }
            set {
                this.MailingStreetField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MobilePhone {
            get {
                return this.MobilePhoneField;
            }
            set {
                this.MobilePhoneField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OptInMaterial {
            get {
                return this.OptInMaterialField;
            }
            set {
                this.OptInMaterialField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OptInProducts {
            get {
                return this.OptInProductsField;
            }
            set {
                this.OptInProductsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                this.PhoneField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductInterests {
            get {
                return this.ProductInterestsField;
            }
            set {
                this.ProductInterestsField = value;
            }
        }
        
        /// <summary>
        /// A new instance or a message that omits ProfileEnabled yields false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProfileEnabled {
            get {
                return this.ProfileEnabledField;
            }
            set {
                this.ProfileEnabledField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Salutation {
            get {
                return this.SalutationField;
            }
            set {
                this.SalutationField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShipInstallationDisks {
            get {
                return this.ShipInstallationDisksField;
            }
            set {
                this.ShipInstallationDisksField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                this.TitleField = value;
            }
        }
        
        /// <summary>
        /// Identifier string with no format check. It is held independently of AccountGUID, and
        /// nothing here requires either one to be set.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserGUID {
            get {
                return this.UserGUIDField;
            }
            set {
                this.UserGUIDField = value;
            }
        }
    }
    
    /// <summary>
    /// Derives from tempuri.org.PRT_DBObject rather than PRT_Object. It links a PermissionItemGUID
    /// to a PermissionSetGUID, with PermissionName carried alongside, and all three are optional
    /// strings that are null when absent.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LIC_PermissionSetMap", Namespace="http://schemas.datacontract.org/2004/07/global::LicenseManager.Contracts.Data")]
    public class LIC_PermissionSetMap : tempuri.org.PRT_DBObject {
        
        /// <summary>
        /// None of the three identifiers is checked for format or for matching other records; a map
        /// with only a PermissionName set deserializes without error.
        /// </summary>
        private string PermissionItemGUIDField;
        
        private string PermissionNameField;
        
        private string PermissionSetGUIDField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PermissionItemGUID {
            get {
                return this.PermissionItemGUIDField;
            }
            set {
                this.PermissionItemGUIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PermissionName {
            get {
                return this.PermissionNameField;
            }
            set {
                this.PermissionNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PermissionSetGUID {
            get {
                return this.PermissionSetGUIDField;
            }
            set {
                this.PermissionSetGUIDField = value;
            }
        }
    }
}

/// <summary>
/// Declared after the namespace block, so this client lives in the global namespace. Each operation
/// hands its arguments to base.Channel, which ClientBase creates and opens on first use. Once the
/// channel has faulted, further calls on the same instance fail, so a faulted client is discarded
/// with Abort rather than Close.
/// </summary>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class LicenseManagerRoutingServiceClient : global::System.ServiceModel.ClientBase<ILicenseManagerRoutingService>, ILicenseManagerRoutingService {
    
    /// <summary>
    /// Takes the endpoint for ILicenseManagerRoutingService from the application configuration, so
    /// it needs exactly one such endpoint to be configured there.
    /// </summary>
    public LicenseManagerRoutingServiceClient() {
    }
    
    /// <summary>
    /// Selects the endpoint element by its configuration name, which is how a choice is made when
    /// several endpoints exist for the contract.
    /// </summary>
    public LicenseManagerRoutingServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <summary>
    /// Binding and behaviors come from the named configuration entry, while remoteAddress replaces
    /// the address stored in that entry.
    /// </summary>
    public LicenseManagerRoutingServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public LicenseManagerRoutingServiceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <summary>
    /// Uses no configuration at all; the caller supplies both the binding and the address.
    /// </summary>
    public LicenseManagerRoutingServiceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    /// <summary>
    /// All seven parameters are strings and are passed to the channel in the same order. Swapping
    /// two arguments still compiles but sends wrong values. The caller owns the returned Stream and
    /// should dispose it after reading.
    /// </summary>
    public global::System.IO.Stream DownloadLicense(string leaseKind, string sessionHandle, string licenseId, string version, string activatingSoftware, string productLineId, string serverType) {
        return base.Channel.DownloadLicense(leaseKind, sessionHandle, licenseId, version, activatingSoftware, productLineId, serverType);
    }
    
    /// <summary>
    /// Same operation as DownloadLicense. Transport or fault errors show up when the returned task
    /// is awaited, and the Stream the task yields belongs to the caller.
    /// </summary>
    public global::System.Threading.Tasks.Task<global::System.IO.Stream> DownloadLicenseAsync(string leaseKind, string sessionHandle, string licenseId, string version, string activatingSoftware, string productLineId, string serverType) {
        return base.Channel.DownloadLicenseAsync(leaseKind, sessionHandle, licenseId, version, activatingSoftware, productLineId, serverType);
    }
    
    /// <summary>
    /// A single string id is passed straight through. The returned Stream, like the one from
    /// DownloadLicense, is disposed by the caller.
    /// </summary>
    public global::System.IO.Stream LicenseEvaluation(string id) {
        return base.Channel.LicenseEvaluation(id);
    }
    
    public global::System.Threading.Tasks.Task<global::System.IO.Stream> LicenseEvaluationAsync(string id) {
        return base.Channel.LicenseEvaluationAsync(id);
    }
}
