namespace tempuri.org {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PRT_Object", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.PrtContact))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRT_DBObject))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.LIC_PermissionSetMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_License))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_GroupLicenseAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseLeaseCertificate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseUsage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseKind))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_PermissionSet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_Product))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseGeographicScope))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_ProductMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_ProductLine))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PrtContactGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExchangeRate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.PrtAccount))]
    public partial class PRT_Object : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.DateTime LastModifiedDateField;
        
        private System.Nullable<System.DateTime> LastRefreshedField;
        
        private string GUIDField;
        
        private string OwnerGUIDField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastModifiedDate {
            get {
                return this.LastModifiedDateField;
            }
            set {
                this.LastModifiedDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastRefreshed {
            get {
                return this.LastRefreshedField;
            }
            set {
                this.LastRefreshedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string GUID {
            get {
                return this.GUIDField;
            }
            set {
                this.GUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string OwnerGUID {
            get {
                return this.OwnerGUIDField;
            }
            set {
                this.OwnerGUIDField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PRT_DBObject", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.LIC_PermissionSetMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_License))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_GroupLicenseAssignment))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseLeaseCertificate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseUsage))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseKind))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_PermissionSet))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_Product))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseGeographicScope))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_ProductMap))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_ProductLine))]
    public partial class PRT_DBObject : PRT_Object {
        
        private System.DateTime CreatedAtField;
        
        private string CreatedByGUIDField;
        
        private string LastModifiedByGUIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedAt {
            get {
                return this.CreatedAtField;
            }
            set {
                this.CreatedAtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string CreatedByGUID {
            get {
                return this.CreatedByGUIDField;
            }
            set {
                this.CreatedByGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LastModifiedByGUID {
            get {
                return this.LastModifiedByGUIDField;
            }
            set {
                this.LastModifiedByGUIDField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_License", Namespace="http://tempuri.org/")]
    public partial class LIC_License : PRT_DBObject {
        
        private string AutonameField;
        
        private string ActivationCodeField;
        
        private string ContactFirstNameField;
        
        private string ContactLastNameField;
        
        private string LicenseTypeNameField;
        
        private string LicenseUsageNameField;
        
        private string PermissionSetNameField;
        
        private string PermissionSetFamilyNameField;
        
        private int PermissionSetFamilySequenceField;
        
        private int PermissionSetCapabilitySequenceField;
        
        private string ContactGUIDField;
        
        private string LicenseKindGUIDField;
        
        private string LicenseUsageGUIDField;
        
        private string PermissionSetGUIDField;
        
        private string OwnerAccountGUIDField;
        
        private string OwnershipCertificateGUIDField;
        
        private string BoardUniqueIdField;
        
        private string Summer08PermissionSetEntitlementGUIDField;
        
        private string GeographicScopeGUIDField;
        
        private string GeographicScopeNameField;
        
        private string PlatformOSField;
        
        private string CampaignCodeField;
        
        private string ProductLineGUIDField;
        
        private string ProductGUIDField;
        
        private int UserCountField;
        
        private int DurationDaysField;
        
        private System.Nullable<System.DateTime> StartDateField;
        
        private System.Nullable<System.DateTime> EndDateField;
        
        private bool LicenseEnabledField;
        
        private System.Nullable<System.DateTime> RightToUpgradeExpiryDateField;
        
        private string SubscriptionGUIDField;
        
        private int SerialNumberField;
        
        private bool IsActiveField;
        
        private string ZuoraSubscriptionIdField;
        
        private bool ZuoraAutoRenewField;
        
        private string ZuoraStatusField;
        
        private string ZuoraResultField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Autoname {
            get {
                return this.AutonameField;
            }
            set {
                this.AutonameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string ActivationCode {
            get {
                return this.ActivationCodeField;
            }
            set {
                this.ActivationCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ContactFirstName {
            get {
                return this.ContactFirstNameField;
            }
            set {
                this.ContactFirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ContactLastName {
            get {
                return this.ContactLastNameField;
            }
            set {
                this.ContactLastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string LicenseTypeName {
            get {
                return this.LicenseTypeNameField;
            }
            set {
                this.LicenseTypeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string LicenseUsageName {
            get {
                return this.LicenseUsageNameField;
            }
            set {
                this.LicenseUsageNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string PermissionSetName {
            get {
                return this.PermissionSetNameField;
            }
            set {
                this.PermissionSetNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string PermissionSetFamilyName {
            get {
                return this.PermissionSetFamilyNameField;
            }
            set {
                this.PermissionSetFamilyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int PermissionSetFamilySequence {
            get {
                return this.PermissionSetFamilySequenceField;
            }
            set {
                this.PermissionSetFamilySequenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public int PermissionSetCapabilitySequence {
            get {
                return this.PermissionSetCapabilitySequenceField;
            }
            set {
                this.PermissionSetCapabilitySequenceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ContactGUID {
            get {
                return this.ContactGUIDField;
            }
            set {
                this.ContactGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string LicenseKindGUID {
            get {
                return this.LicenseKindGUIDField;
            }
            set {
                this.LicenseKindGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string LicenseUsageGUID {
            get {
                return this.LicenseUsageGUIDField;
            }
            set {
                this.LicenseUsageGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string PermissionSetGUID {
            get {
                return this.PermissionSetGUIDField;
            }
            set {
                this.PermissionSetGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string OwnerAccountGUID {
            get {
                return this.OwnerAccountGUIDField;
            }
            set {
                this.OwnerAccountGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string OwnershipCertificateGUID {
            get {
                return this.OwnershipCertificateGUIDField;
            }
            set {
                this.OwnershipCertificateGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string BoardUniqueId {
            get {
                return this.BoardUniqueIdField;
            }
            set {
                this.BoardUniqueIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string Summer08PermissionSetEntitlementGUID {
            get {
                return this.Summer08PermissionSetEntitlementGUIDField;
            }
            set {
                this.Summer08PermissionSetEntitlementGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string GeographicScopeGUID {
            get {
                return this.GeographicScopeGUIDField;
            }
            set {
                this.GeographicScopeGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string GeographicScopeName {
            get {
                return this.GeographicScopeNameField;
            }
            set {
                this.GeographicScopeNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string PlatformOS {
            get {
                return this.PlatformOSField;
            }
            set {
                this.PlatformOSField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string CampaignCode {
            get {
                return this.CampaignCodeField;
            }
            set {
                this.CampaignCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string ProductLineGUID {
            get {
                return this.ProductLineGUIDField;
            }
            set {
                this.ProductLineGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public string ProductGUID {
            get {
                return this.ProductGUIDField;
            }
            set {
                this.ProductGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public int UserCount {
            get {
                return this.UserCountField;
            }
            set {
                this.UserCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public int DurationDays {
            get {
                return this.DurationDaysField;
            }
            set {
                this.DurationDaysField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public System.Nullable<System.DateTime> StartDate {
            get {
                return this.StartDateField;
            }
            set {
                this.StartDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public System.Nullable<System.DateTime> EndDate {
            get {
                return this.EndDateField;
            }
            set {
                this.EndDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public bool LicenseEnabled {
            get {
                return this.LicenseEnabledField;
            }
            set {
                this.LicenseEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public System.Nullable<System.DateTime> RightToUpgradeExpiryDate {
            get {
                return this.RightToUpgradeExpiryDateField;
            }
            set {
                this.RightToUpgradeExpiryDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string SubscriptionGUID {
            get {
                return this.SubscriptionGUIDField;
            }
            set {
                this.SubscriptionGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public int SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                this.IsActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string ZuoraSubscriptionId {
            get {
                return this.ZuoraSubscriptionIdField;
            }
            set {
                this.ZuoraSubscriptionIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public bool ZuoraAutoRenew {
            get {
                return this.ZuoraAutoRenewField;
            }
            set {
                this.ZuoraAutoRenewField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string ZuoraStatus {
            get {
                return this.ZuoraStatusField;
            }
            set {
                this.ZuoraStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public string ZuoraResult {
            get {
                return this.ZuoraResultField;
            }
            set {
                this.ZuoraResultField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_GroupLicenseAssignment", Namespace="http://tempuri.org/")]
    public partial class LIC_GroupLicenseAssignment : PRT_DBObject {
        
        private string AutonameField;
        
        private string GroupGUIDField;
        
        private string LicenseGUIDField;
        
        private System.Nullable<int> MaxUserCountField;
        
        private System.Nullable<int> MaxBorrowDurationField;
        
        private bool AllowBorrowField;
        
        private bool ActiveField;
        
        private string LicenseSerialNoField;
        
        private string SyncIdField;
        
        private string PermissionSetGUIDField;
        
        private int EnableWarningNotificationsField;
        
        private int EnableRejectNotificationsField;
        
        private string NotificationGroupGuidField;
        
        private bool AutoLeaseField;
        
        private int WarningNotificationLimitField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Autoname {
            get {
                return this.AutonameField;
            }
            set {
                this.AutonameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string GroupGUID {
            get {
                return this.GroupGUIDField;
            }
            set {
                this.GroupGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LicenseGUID {
            get {
                return this.LicenseGUIDField;
            }
            set {
                this.LicenseGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> MaxUserCount {
            get {
                return this.MaxUserCountField;
            }
            set {
                this.MaxUserCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public System.Nullable<int> MaxBorrowDuration {
            get {
                return this.MaxBorrowDurationField;
            }
            set {
                this.MaxBorrowDurationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public bool AllowBorrow {
            get {
                return this.AllowBorrowField;
            }
            set {
                this.AllowBorrowField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public bool Active {
            get {
                return this.ActiveField;
            }
            set {
                this.ActiveField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string LicenseSerialNo {
            get {
                return this.LicenseSerialNoField;
            }
            set {
                this.LicenseSerialNoField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string SyncId {
            get {
                return this.SyncIdField;
            }
            set {
                this.SyncIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string PermissionSetGUID {
            get {
                return this.PermissionSetGUIDField;
            }
            set {
                this.PermissionSetGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public int EnableWarningNotifications {
            get {
                return this.EnableWarningNotificationsField;
            }
            set {
                this.EnableWarningNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public int EnableRejectNotifications {
            get {
                return this.EnableRejectNotificationsField;
            }
            set {
                this.EnableRejectNotificationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string NotificationGroupGuid {
            get {
                return this.NotificationGroupGuidField;
            }
            set {
                this.NotificationGroupGuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool AutoLease {
            get {
                return this.AutoLeaseField;
            }
            set {
                this.AutoLeaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public int WarningNotificationLimit {
            get {
                return this.WarningNotificationLimitField;
            }
            set {
                this.WarningNotificationLimitField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseLeaseCertificate", Namespace="http://tempuri.org/")]
    public partial class LIC_LicenseLeaseCertificate : PRT_DBObject {
        
        private string LeaseCertificateIDField;
        
        private string ParentLicenseGUIDField;
        
        private string LicensePermissionSetGUIDField;
        
        private string ContactGUIDField;
        
        private string GroupLicenseAssignmentGUIDField;
        
        private string MACAddressField;
        
        private System.DateTime StartTimeField;
        
        private System.Nullable<System.DateTime> ExpiryTimeField;
        
        private System.Nullable<System.DateTime> ReturnedTimeField;
        
        private System.Nullable<bool> BorrowedField;
        
        private string ADVersionField;
        
        private string ActivatingSoftwareField;
        
        private System.Nullable<bool> ForceReleasedField;
        
        private string ForceReleasedByGUIDField;
        
        private string ForceReleasedCommentField;
        
        private string TimezoneUTCOffsetField;
        
        private string CommentField;
        
        private string SessionGUIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LeaseCertificateID {
            get {
                return this.LeaseCertificateIDField;
            }
            set {
                this.LeaseCertificateIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ParentLicenseGUID {
            get {
                return this.ParentLicenseGUIDField;
            }
            set {
                this.ParentLicenseGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string LicensePermissionSetGUID {
            get {
                return this.LicensePermissionSetGUIDField;
            }
            set {
                this.LicensePermissionSetGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string ContactGUID {
            get {
                return this.ContactGUIDField;
            }
            set {
                this.ContactGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string GroupLicenseAssignmentGUID {
            get {
                return this.GroupLicenseAssignmentGUIDField;
            }
            set {
                this.GroupLicenseAssignmentGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string MACAddress {
            get {
                return this.MACAddressField;
            }
            set {
                this.MACAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                this.StartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public System.Nullable<System.DateTime> ExpiryTime {
            get {
                return this.ExpiryTimeField;
            }
            set {
                this.ExpiryTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Nullable<System.DateTime> ReturnedTime {
            get {
                return this.ReturnedTimeField;
            }
            set {
                this.ReturnedTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public System.Nullable<bool> Borrowed {
            get {
                return this.BorrowedField;
            }
            set {
                this.BorrowedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string ADVersion {
            get {
                return this.ADVersionField;
            }
            set {
                this.ADVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string ActivatingSoftware {
            get {
                return this.ActivatingSoftwareField;
            }
            set {
                this.ActivatingSoftwareField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public System.Nullable<bool> ForceReleased {
            get {
                return this.ForceReleasedField;
            }
            set {
                this.ForceReleasedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string ForceReleasedByGUID {
            get {
                return this.ForceReleasedByGUIDField;
            }
            set {
                this.ForceReleasedByGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string ForceReleasedComment {
            get {
                return this.ForceReleasedCommentField;
            }
            set {
                this.ForceReleasedCommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string TimezoneUTCOffset {
            get {
                return this.TimezoneUTCOffsetField;
            }
            set {
                this.TimezoneUTCOffsetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string SessionGUID {
            get {
                return this.SessionGUIDField;
            }
            set {
                this.SessionGUIDField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseUsage", Namespace="http://tempuri.org/")]
    public partial class LIC_LicenseUsage : PRT_DBObject {
        
        private string UsageNameField;
        
        private string DescriptionField;
        
        private string Description_FrenchField;
        
        private string Description_GermanField;
        
        private string Description_SimplifiedChineseField;
        
        private string Description_JapaneseField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UsageName {
            get {
                return this.UsageNameField;
            }
            set {
                this.UsageNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description_French {
            get {
                return this.Description_FrenchField;
            }
            set {
                this.Description_FrenchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Description_German {
            get {
                return this.Description_GermanField;
            }
            set {
                this.Description_GermanField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Description_SimplifiedChinese {
            get {
                return this.Description_SimplifiedChineseField;
            }
            set {
                this.Description_SimplifiedChineseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Description_Japanese {
            get {
                return this.Description_JapaneseField;
            }
            set {
                this.Description_JapaneseField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseKind", Namespace="http://tempuri.org/")]
    public partial class LIC_LicenseKind : PRT_DBObject {
        
        private string LicenseKindNameField;
        
        private string DescriptionField;
        
        private string Description_FrenchField;
        
        private string Description_GermanField;
        
        private string Description_SimplifiedChineseField;
        
        private string Description_JapaneseField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LicenseKindName {
            get {
                return this.LicenseKindNameField;
            }
            set {
                this.LicenseKindNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Description_French {
            get {
                return this.Description_FrenchField;
            }
            set {
                this.Description_FrenchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string Description_German {
            get {
                return this.Description_GermanField;
            }
            set {
                this.Description_GermanField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Description_SimplifiedChinese {
            get {
                return this.Description_SimplifiedChineseField;
            }
            set {
                this.Description_SimplifiedChineseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Description_Japanese {
            get {
                return this.Description_JapaneseField;
            }
            set {
                this.Description_JapaneseField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_PermissionSet", Namespace="http://tempuri.org/")]
    public partial class LIC_PermissionSet : PRT_DBObject {
        
        private string SetNameField;
        
        private string FamilyGUIDField;
        
        private string ProductLineGUIDField;
        
        private string PublisherGUIDField;
        
        private string DesignCapabilityGUIDField;
        
        private MorfikListOfLIC_PermissionSetMaplyhNaBZO PermissionMapField;
        
        private string FamilyNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SetName {
            get {
                return this.SetNameField;
            }
            set {
                this.SetNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string FamilyGUID {
            get {
                return this.FamilyGUIDField;
            }
            set {
                this.FamilyGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string ProductLineGUID {
            get {
                return this.ProductLineGUIDField;
            }
            set {
                this.ProductLineGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PublisherGUID {
            get {
                return this.PublisherGUIDField;
            }
            set {
                this.PublisherGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string DesignCapabilityGUID {
            get {
                return this.DesignCapabilityGUIDField;
            }
            set {
                this.DesignCapabilityGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public MorfikListOfLIC_PermissionSetMaplyhNaBZO PermissionMap {
            get {
                return this.PermissionMapField;
            }
            set {
                this.PermissionMapField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string FamilyName {
            get {
                return this.FamilyNameField;
            }
            set {
                this.FamilyNameField = value;
            }
        }
    }
}
