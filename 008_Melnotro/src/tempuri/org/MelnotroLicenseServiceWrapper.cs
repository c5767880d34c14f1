#pragma warning disable 1591

namespace tempuri.org {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PRT_Result", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.Result_AccountDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.Result_ContactDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.Result_AddUpdate))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_AvailableLicenseDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_AvailableLicenseExDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ResetPasswordResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseLinkedToBoard))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LeasedLicense))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GetExchangeRatesResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LicenseLeaseCertificateDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseDetails))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_LicenseUsages))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_LicenseKinds))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_PermissionSets))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_Products))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_LicenseGeographicScopes))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_Licenses))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_AddUpdateList))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_ProductMaps))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CreateExtensionLicenseProductResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_LeasedLicenses))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_GetLIC_ProductLines))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Result_Login))]
    public class PRT_Result : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string MessageField;
        
        private bool SuccessField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool Success {
            get {
                return this.SuccessField;
            }
            set {
                this.SuccessField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_AvailableLicenseDetails", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LIC_AvailableLicenseExDetails))]
    public class LIC_AvailableLicenseDetails : PRT_Result {
        
        private MorfikListOfLIC_LicenseN9IXULyb LicensesField;
        
        private MorfikListOfLIC_GroupLicenseAssignmentN9IXULyb GroupLicenseAssignmentsField;
        
        private MorfikListOfPrtContactGroupN9IXULyb GroupsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseN9IXULyb Licenses {
            get {
                return this.LicensesField;
            }
            set {
                this.LicensesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MorfikListOfLIC_GroupLicenseAssignmentN9IXULyb GroupLicenseAssignments {
            get {
                return this.GroupLicenseAssignmentsField;
            }
            set {
                this.GroupLicenseAssignmentsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public MorfikListOfPrtContactGroupN9IXULyb Groups {
            get {
                return this.GroupsField;
            }
            set {
                this.GroupsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_AvailableLicenseExDetails", Namespace="http://tempuri.org/")]
    public class LIC_AvailableLicenseExDetails : LIC_AvailableLicenseDetails {
        
        private MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb LeaseCertificatesField;
        
        private MorfikListOfLIC_GroupLicenseAssignmentUsageN9IXULyb AssignmentsUsageField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb LeaseCertificates {
            get {
                return this.LeaseCertificatesField;
            }
            set {
                this.LeaseCertificatesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public MorfikListOfLIC_GroupLicenseAssignmentUsageN9IXULyb AssignmentsUsage {
            get {
                return this.AssignmentsUsageField;
            }
            set {
                this.AssignmentsUsageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseDetails", Namespace="http://tempuri.org/")]
    public class LIC_LicenseDetails : PRT_Result {
        
        private MorfikListOfLIC_LicenseN9IXULyb LicensesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseN9IXULyb Licenses {
            get {
                return this.LicensesField;
            }
            set {
                this.LicensesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseLinkedToBoard", Namespace="http://tempuri.org/")]
    public class LicenseLinkedToBoard : PRT_Result {
        
        private LIC_License LicenseField;
        
        private string BoardUniqueIDField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LIC_License License {
            get {
                return this.LicenseField;
            }
            set {
                this.LicenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string BoardUniqueID {
            get {
                return this.BoardUniqueIDField;
            }
            set {
                this.BoardUniqueIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LeasedLicense", Namespace="http://tempuri.org/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand))]
    public class LIC_LeasedLicense : PRT_Result {
        
        private string EncryptedDataField;
        
        private string LicenseFileNameField;
        
        private string LeaseSerialNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string EncryptedData {
            get {
                return this.EncryptedDataField;
            }
            set {
                this.EncryptedDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LicenseFileName {
            get {
                return this.LicenseFileNameField;
            }
            set {
                this.LicenseFileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string LeaseSerialNumber {
            get {
                return this.LeaseSerialNumberField;
            }
            set {
                this.LeaseSerialNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetExchangeRatesResult", Namespace="http://tempuri.org/")]
    public class GetExchangeRatesResult : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfExchangeRateN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MorfikListOfExchangeRateN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LicenseLeaseCertificateDetails", Namespace="http://tempuri.org/")]
    public class LIC_LicenseLeaseCertificateDetails : PRT_Result {
        
        private MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb LeaseCertificatesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseLeaseCertificateN9IXULyb LeaseCertificates {
            get {
                return this.LeaseCertificatesField;
            }
            set {
                this.LeaseCertificatesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseDetails", Namespace="http://tempuri.org/")]
    public class LicenseDetails : PRT_Result {
        
        private LIC_License LicenseDetailsMemberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="LicenseDetails", IsRequired=true)]
        public LIC_License LicenseDetailsMember {
            get {
                return this.LicenseDetailsMemberField;
            }
            set {
                this.LicenseDetailsMemberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_LicenseUsages", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_LicenseUsages : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_LicenseUsageN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseUsageN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_LicenseKinds", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_LicenseKinds : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_LicenseKindN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseKindN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_PermissionSets", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_PermissionSets : PRT_Result {
        
        private MorfikListOfLIC_PermissionSetN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_PermissionSetN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_Products", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_Products : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_ProductN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_ProductN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_LicenseGeographicScopes", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_LicenseGeographicScopes : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_LicenseGeographicScopeN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseGeographicScopeN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_Licenses", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_Licenses : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_LicenseN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LicenseN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_AddUpdateList", Namespace="http://tempuri.org/")]
    public class Result_AddUpdateList : PRT_Result {
        
        private MorfikListOfResult_AddUpdatelyhNaBZO RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfResult_AddUpdatelyhNaBZO Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_ProductMaps", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_ProductMaps : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_ProductMapN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_ProductMapN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CreateExtensionLicenseProductResult", Namespace="http://tempuri.org/")]
    public class CreateExtensionLicenseProductResult : PRT_Result {
        
        private LIC_Product ProductField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public LIC_Product Product {
            get {
                return this.ProductField;
            }
            set {
                this.ProductField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LIC_LeasedLicenses", Namespace="http://tempuri.org/")]
    public class LIC_LeasedLicenses : PRT_Result {
        
        private MorfikListOfLIC_LeasedLicenseN9IXULyb LeasedLicensesField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_LeasedLicenseN9IXULyb LeasedLicenses {
            get {
                return this.LeasedLicensesField;
            }
            set {
                this.LeasedLicensesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_GetLIC_ProductLines", Namespace="http://tempuri.org/")]
    public class Result_GetLIC_ProductLines : PRT_Result {
        
        private System.DateTime ExecutionDateField;
        
        private MorfikListOfLIC_ProductLineN9IXULyb RecordsField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime ExecutionDate {
            get {
                return this.ExecutionDateField;
            }
            set {
                this.ExecutionDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public MorfikListOfLIC_ProductLineN9IXULyb Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Result_Login", Namespace="http://tempuri.org/")]
    public class Result_Login : PRT_Result {
        
        private string SessionHandleField;
        
        private string UserNameField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string FullNameField;
        
        private string TimeZoneSidKeyField;
        
        private string LanguageLocaleKeyField;
        
        private string LocaleSidKeyField;
        
        private string UserRightsStringField;
        
        private string ContactGUIDField;
        
        private string EmailField;
        
        private System.DateTime LastLoginDateField;
        
        private bool PasswordExpiredField;
        
        private ProfilePicture ProfilePictureField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SessionHandle {
            get {
                return this.SessionHandleField;
            }
            set {
                this.SessionHandleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string FullName {
            get {
                return this.FullNameField;
            }
            set {
                this.FullNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string TimeZoneSidKey {
            get {
                return this.TimeZoneSidKeyField;
            }
            set {
                this.TimeZoneSidKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string LanguageLocaleKey {
            get {
                return this.LanguageLocaleKeyField;
            }
            set {
                this.LanguageLocaleKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string LocaleSidKey {
            get {
                return this.LocaleSidKeyField;
            }
            set {
                this.LocaleSidKeyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string UserRightsString {
            get {
                return this.UserRightsStringField;
            }
            set {
                this.UserRightsStringField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string ContactGUID {
            get {
                return this.ContactGUIDField;
            }
            set {
                this.ContactGUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                this.EmailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public System.DateTime LastLoginDate {
            get {
                return this.LastLoginDateField;
            }
            set {
                this.LastLoginDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool PasswordExpired {
            get {
                return this.PasswordExpiredField;
            }
            set {
                this.PasswordExpiredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public ProfilePicture ProfilePicture {
            get {
                return this.ProfilePictureField;
            }
            set {
                this.ProfilePictureField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProfilePicture", Namespace="http://tempuri.org/")]
    public struct ProfilePicture : System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string SmallField;
        
        private string MediumField;
        
        private string LargeField;
        
        private string FullField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Small {
            get {
                return this.SmallField;
            }
            set {
                this.SmallField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Medium {
            get {
                return this.MediumField;
            }
            set {
                this.MediumField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Large {
            get {
                return this.LargeField;
            }
            set {
                this.LargeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Full {
            get {
                return this.FullField;
            }
            set {
                this.FullField = value;
            }
        }
    }
}
