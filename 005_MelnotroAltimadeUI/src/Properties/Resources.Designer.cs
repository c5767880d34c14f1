namespace Melnotro.Altimade.UI.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Melnotro.Altimade.UI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ActivateWorkspace {
            get {
                return ResourceManager.GetString("ActivateWorkspace", resourceCulture);
            }
        }

        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }

        public static string AddressHint {
            get {
                return ResourceManager.GetString("AddressHint", resourceCulture);
            }
        }

        public static string AddShippingInformation {
            get {
                return ResourceManager.GetString("AddShippingInformation", resourceCulture);
            }
        }

        public static string AddShippingInformationHint {
            get {
                return ResourceManager.GetString("AddShippingInformationHint", resourceCulture);
            }
        }

        public static string AltimadePromotion {
            get {
                return ResourceManager.GetString("AltimadePromotion", resourceCulture);
            }
        }

        public static string BlindViasViolationCaption {
            get {
                return ResourceManager.GetString("BlindViasViolationCaption", resourceCulture);
            }
        }

        public static string BoardChecks {
            get {
                return ResourceManager.GetString("BoardChecks", resourceCulture);
            }
        }

        public static string BoardChecksDescription {
            get {
                return ResourceManager.GetString("BoardChecksDescription", resourceCulture);
            }
        }

        public static string BoardCountValidation {
            get {
                return ResourceManager.GetString("BoardCountValidation", resourceCulture);
            }
        }

        public static string BoardLower {
            get {
                return ResourceManager.GetString("BoardLower", resourceCulture);
            }
        }

        public static string BoardPreferences {
            get {
                return ResourceManager.GetString("BoardPreferences", resourceCulture);
            }
        }

        public static string BoardsLower {
            get {
                return ResourceManager.GetString("BoardsLower", resourceCulture);
            }
        }

        public static string BomDocumentNotFound {
            get {
                return ResourceManager.GetString("BomDocumentNotFound", resourceCulture);
            }
        }

        public static string BomIssueName {
            get {
                return ResourceManager.GetString("BomIssueName", resourceCulture);
            }
        }

        public static string BomIssues {
            get {
                return ResourceManager.GetString("BomIssues", resourceCulture);
            }
        }

        public static string Breakdown_Components {
            get {
                return ResourceManager.GetString("Breakdown_Components", resourceCulture);
            }
        }

        public static string Breakdown_Labor {
            get {
                return ResourceManager.GetString("Breakdown_Labor", resourceCulture);
            }
        }

        public static string Breakdown_NRE {
            get {
                return ResourceManager.GetString("Breakdown_NRE", resourceCulture);
            }
        }

        public static string Breakdown_NREShort {
            get {
                return ResourceManager.GetString("Breakdown_NREShort", resourceCulture);
            }
        }

        public static string Breakdown_PCB {
            get {
                return ResourceManager.GetString("Breakdown_PCB", resourceCulture);
            }
        }

        public static string Breakdown_PreOrderFees {
            get {
                return ResourceManager.GetString("Breakdown_PreOrderFees", resourceCulture);
            }
        }

        public static string Breakdown_Unknown {
            get {
                return ResourceManager.GetString("Breakdown_Unknown", resourceCulture);
            }
        }

        public static string BuriedViasViolationCaption {
            get {
                return ResourceManager.GetString("BuriedViasViolationCaption", resourceCulture);
            }
        }

        public static string Cancelled {
            get {
                return ResourceManager.GetString("Cancelled", resourceCulture);
            }
        }

        public static string CheckAndFixAction {
            get {
                return ResourceManager.GetString("CheckAndFixAction", resourceCulture);
            }
        }

        public static string CheckoutAndTerm {
            get {
                return ResourceManager.GetString("CheckoutAndTerm", resourceCulture);
            }
        }

        public static string CheckoutDescription {
            get {
                return ResourceManager.GetString("CheckoutDescription", resourceCulture);
            }
        }

        public static string CheckoutPrivacyPolicy {
            get {
                return ResourceManager.GetString("CheckoutPrivacyPolicy", resourceCulture);
            }
        }

        public static string CheckoutTermsOfService {
            get {
                return ResourceManager.GetString("CheckoutTermsOfService", resourceCulture);
            }
        }

        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }

        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ResourceManager.GetString("Complete", resourceCulture);
            }
        }

        public static string ContactPerson {
            get {
                return ResourceManager.GetString("ContactPerson", resourceCulture);
            }
        }

        public static string CopperWeightViolationCaption {
            get {
                return ResourceManager.GetString("CopperWeightViolationCaption", resourceCulture);
            }
        }

        public static string CostBreakdown {
            get {
                return ResourceManager.GetString("CostBreakdown", resourceCulture);
            }
        }

        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }

        public static string CreateWorkspaceMessagePromotion {
            get {
                return ResourceManager.GetString("CreateWorkspaceMessagePromotion", resourceCulture);
            }
        }

        public static string DaysLower {
            get {
                return ResourceManager.GetString("DaysLower", resourceCulture);
            }
        }

        public static string DeliveredByShort {
            get {
                return ResourceManager.GetString("DeliveredByShort", resourceCulture);
            }
        }

        public static string DeliveryByShort {
            get {
                return ResourceManager.GetString("DeliveryByShort", resourceCulture);
            }
        }

        public static string DeliveryMethod {
            get {
                return ResourceManager.GetString("DeliveryMethod", resourceCulture);
            }
        }

        public static string DrcCheck {
            get {
                return ResourceManager.GetString("DrcCheck", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string ENIGOnlyFinishViolationCaption {
            get {
                return ResourceManager.GetString("ENIGOnlyFinishViolationCaption", resourceCulture);
            }
        }

        public static string ErrorMessageBoxTitle {
            get {
                return ResourceManager.GetString("ErrorMessageBoxTitle", resourceCulture);
            }
        }

        public static string EstimatedQuote {
            get {
                return ResourceManager.GetString("EstimatedQuote", resourceCulture);
            }
        }

        public static string FixIssuesToCheckoutHint {
            get {
                return ResourceManager.GetString("FixIssuesToCheckoutHint", resourceCulture);
            }
        }

        public static string FixIssuesToContinue {
            get {
                return ResourceManager.GetString("FixIssuesToContinue", resourceCulture);
            }
        }

        public static string FixIssuesToSubmitTooltip {
            get {
                return ResourceManager.GetString("FixIssuesToSubmitTooltip", resourceCulture);
            }
        }

        public static string GeneralLimitationsGroup {
            get {
                return ResourceManager.GetString("GeneralLimitationsGroup", resourceCulture);
            }
        }

        public static string ImpedanceControl {
            get {
                return ResourceManager.GetString("ImpedanceControl", resourceCulture);
            }
        }

        public static string IPCClass {
            get {
                return ResourceManager.GetString("IPCClass", resourceCulture);
            }
        }

        public static string LayerColor_Black {
            get {
                return ResourceManager.GetString("LayerColor_Black", resourceCulture);
            }
        }

        public static string LayerColor_Blue {
            get {
                return ResourceManager.GetString("LayerColor_Blue", resourceCulture);
            }
        }

        public static string LayerColor_DarkBrown {
            get {
                return ResourceManager.GetString("LayerColor_DarkBrown", resourceCulture);
            }
        }

        public static string LayerColor_Green {
            get {
                return ResourceManager.GetString("LayerColor_Green", resourceCulture);
            }
        }

        public static string LayerColor_LightGreen {
            get {
                return ResourceManager.GetString("LayerColor_LightGreen", resourceCulture);
            }
        }

        public static string LayerColor_MatteBlack {
            get {
                return ResourceManager.GetString("LayerColor_MatteBlack", resourceCulture);
            }
        }

        public static string LayerColor_MatteGreen {
            get {
                return ResourceManager.GetString("LayerColor_MatteGreen", resourceCulture);
            }
        }

        public static string LayerColor_Red {
            get {
                return ResourceManager.GetString("LayerColor_Red", resourceCulture);
            }
        }

        public static string LayerColor_Transparent {
            get {
                return ResourceManager.GetString("LayerColor_Transparent", resourceCulture);
            }
        }

        public static string LayerColor_White {
            get {
                return ResourceManager.GetString("LayerColor_White", resourceCulture);
            }
        }

        public static string LayerColor_Yellow {
            get {
                return ResourceManager.GetString("LayerColor_Yellow", resourceCulture);
            }
        }

        public static string LayerCountViolationCaption {
            get {
                return ResourceManager.GetString("LayerCountViolationCaption", resourceCulture);
            }
        }

        public static string LeadFree {
            get {
                return ResourceManager.GetString("LeadFree", resourceCulture);
            }
        }

        public static string LearnMoreLink {
            get {
                return ResourceManager.GetString("LearnMoreLink", resourceCulture);
            }
        }

        public static string LoadingDataMessage {
            get {
                return ResourceManager.GetString("LoadingDataMessage", resourceCulture);
            }
        }

        public static string LoadingDataTitle {
            get {
                return ResourceManager.GetString("LoadingDataTitle", resourceCulture);
            }
        }

        public static string LoadingOrders {
            get {
                return ResourceManager.GetString("LoadingOrders", resourceCulture);
            }
        }

        public static string LoadingPreview {
            get {
                return ResourceManager.GetString("LoadingPreview", resourceCulture);
            }
        }

        public static string MailAddressInvalidFormat {
            get {
                return ResourceManager.GetString("MailAddressInvalidFormat", resourceCulture);
            }
        }

        public static string MakeAvailableOnline {
            get {
                return ResourceManager.GetString("MakeAvailableOnline", resourceCulture);
            }
        }

        public static string MakeAvailableOnServer {
            get {
                return ResourceManager.GetString("MakeAvailableOnServer", resourceCulture);
            }
        }

        public static string MakeProjectAvailableOnlinePromotion {
            get {
                return ResourceManager.GetString("MakeProjectAvailableOnlinePromotion", resourceCulture);
            }
        }

        public static string ManufacturerConstraints {
            get {
                return ResourceManager.GetString("ManufacturerConstraints", resourceCulture);
            }
        }

        public static string Manufacturing {
            get {
                return ResourceManager.GetString("Manufacturing", resourceCulture);
            }
        }

        public static string Material {
            get {
                return ResourceManager.GetString("Material", resourceCulture);
            }
        }

        public static string MaxBoardHeightViolationCaption {
            get {
                return ResourceManager.GetString("MaxBoardHeightViolationCaption", resourceCulture);
            }
        }

        public static string MaxBoardThicknessViolationCaption {
            get {
                return ResourceManager.GetString("MaxBoardThicknessViolationCaption", resourceCulture);
            }
        }

        public static string MaxBoardWidthViolationCaption {
            get {
                return ResourceManager.GetString("MaxBoardWidthViolationCaption", resourceCulture);
            }
        }

        public static string MaxBOMLineCountExceeded {
            get {
                return ResourceManager.GetString("MaxBOMLineCountExceeded", resourceCulture);
            }
        }

        public static string MaxTotalPlacementsExceeded {
            get {
                return ResourceManager.GetString("MaxTotalPlacementsExceeded", resourceCulture);
            }
        }

        public static string MinComponentPitchViolationCaption {
            get {
                return ResourceManager.GetString("MinComponentPitchViolationCaption", resourceCulture);
            }
        }

        public static string MinHoleSizeViolationCaption {
            get {
                return ResourceManager.GetString("MinHoleSizeViolationCaption", resourceCulture);
            }
        }

        public static string MinTraceWidthViolationCaption {
            get {
                return ResourceManager.GetString("MinTraceWidthViolationCaption", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NoDataToDisplay {
            get {
                return ResourceManager.GetString("NoDataToDisplay", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string NoPcbSelectedPromotion {
            get {
                return ResourceManager.GetString("NoPcbSelectedPromotion", resourceCulture);
            }
        }

        public static string NoProjectSelectedPromotion {
            get {
                return ResourceManager.GetString("NoProjectSelectedPromotion", resourceCulture);
            }
        }

        public static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }

        public static string NotLoggedMessagePromotion1 {
            get {
                return ResourceManager.GetString("NotLoggedMessagePromotion1", resourceCulture);
            }
        }

        public static string NotLoggedMessagePromotion2 {
            get {
                return ResourceManager.GetString("NotLoggedMessagePromotion2", resourceCulture);
            }
        }

        public static string NotLoggedMessagePromotion3 {
            get {
                return ResourceManager.GetString("NotLoggedMessagePromotion3", resourceCulture);
            }
        }

        public static string NotLoggedMessagePromotion4 {
            get {
                return ResourceManager.GetString("NotLoggedMessagePromotion4", resourceCulture);
            }
        }

        public static string NotRequired {
            get {
                return ResourceManager.GetString("NotRequired", resourceCulture);
            }
        }

        public static string NoVariants {
            get {
                return ResourceManager.GetString("NoVariants", resourceCulture);
            }
        }

        public static string OpenAllWorkspaceOrders {
            get {
                return ResourceManager.GetString("OpenAllWorkspaceOrders", resourceCulture);
            }
        }

        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }

        public static string OrderedBy {
            get {
                return ResourceManager.GetString("OrderedBy", resourceCulture);
            }
        }

        public static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }

        public static string OrdersPromotion1 {
            get {
                return ResourceManager.GetString("OrdersPromotion1", resourceCulture);
            }
        }

        public static string OrdersPromotion2 {
            get {
                return ResourceManager.GetString("OrdersPromotion2", resourceCulture);
            }
        }

        public static string OutdatedQuote {
            get {
                return ResourceManager.GetString("OutdatedQuote", resourceCulture);
            }
        }

        public static string PaymentProcessing {
            get {
                return ResourceManager.GetString("PaymentProcessing", resourceCulture);
            }
        }

        public static string PhoneNumber {
            get {
                return ResourceManager.GetString("PhoneNumber", resourceCulture);
            }
        }

        public static string Placed {
            get {
                return ResourceManager.GetString("Placed", resourceCulture);
            }
        }

        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }

        public static string PoweredBy {
            get {
                return ResourceManager.GetString("PoweredBy", resourceCulture);
            }
        }

        public static string ProceedToCheckout {
            get {
                return ResourceManager.GetString("ProceedToCheckout", resourceCulture);
            }
        }

        public static string Processing {
            get {
                return ResourceManager.GetString("Processing", resourceCulture);
            }
        }

        public static string ProjectChecks {
            get {
                return ResourceManager.GetString("ProjectChecks", resourceCulture);
            }
        }

        public static string QuoteNotSend {
            get {
                return ResourceManager.GetString("QuoteNotSend", resourceCulture);
            }
        }

        public static string Quoting {
            get {
                return ResourceManager.GetString("Quoting", resourceCulture);
            }
        }

        public static string RefreshQuote {
            get {
                return ResourceManager.GetString("RefreshQuote", resourceCulture);
            }
        }

        public static string RegisterLink {
            get {
                return ResourceManager.GetString("RegisterLink", resourceCulture);
            }
        }

        public static string RigidFlexViolationCaption {
            get {
                return ResourceManager.GetString("RigidFlexViolationCaption", resourceCulture);
            }
        }

        public static string Run {
            get {
                return ResourceManager.GetString("Run", resourceCulture);
            }
        }

        public static string ShipAsSoonAs {
            get {
                return ResourceManager.GetString("ShipAsSoonAs", resourceCulture);
            }
        }

        public static string Shipping {
            get {
                return ResourceManager.GetString("Shipping", resourceCulture);
            }
        }

        public static string ShippintInformation {
            get {
                return ResourceManager.GetString("ShippintInformation", resourceCulture);
            }
        }

        public static string ShipTo {
            get {
                return ResourceManager.GetString("ShipTo", resourceCulture);
            }
        }

        public static string SignInLink {
            get {
                return ResourceManager.GetString("SignInLink", resourceCulture);
            }
        }

        public static string SilkscreenColor {
            get {
                return ResourceManager.GetString("SilkscreenColor", resourceCulture);
            }
        }

        public static string SolderMaskColor {
            get {
                return ResourceManager.GetString("SolderMaskColor", resourceCulture);
            }
        }

        public static string StartingAt {
            get {
                return ResourceManager.GetString("StartingAt", resourceCulture);
            }
        }

        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }

        public static string SubmittingTitle {
            get {
                return ResourceManager.GetString("SubmittingTitle", resourceCulture);
            }
        }

        public static string SurfaceFinish {
            get {
                return ResourceManager.GetString("SurfaceFinish", resourceCulture);
            }
        }

        public static string SurfaceFinishViolationCaption {
            get {
                return ResourceManager.GetString("SurfaceFinishViolationCaption", resourceCulture);
            }
        }

        public static string TermsAgreementPart1 {
            get {
                return ResourceManager.GetString("TermsAgreementPart1", resourceCulture);
            }
        }

        public static string TermsAgreementPart2 {
            get {
                return ResourceManager.GetString("TermsAgreementPart2", resourceCulture);
            }
        }

        public static string UnableToProvideQuoteCopyDetailMessage {
            get {
                return ResourceManager.GetString("UnableToProvideQuoteCopyDetailMessage", resourceCulture);
            }
        }

        public static string UnableToProvideQuoteMessage {
            get {
                return ResourceManager.GetString("UnableToProvideQuoteMessage", resourceCulture);
            }
        }

        public static string UnableToProvideQuoteSendDetailMessage {
            get {
                return ResourceManager.GetString("UnableToProvideQuoteSendDetailMessage", resourceCulture);
            }
        }

        public static string UnknownWorkspace {
            get {
                return ResourceManager.GetString("UnknownWorkspace", resourceCulture);
            }
        }

        public static string VariantWithComma {
            get {
                return ResourceManager.GetString("VariantWithComma", resourceCulture);
            }
        }

        public static string ViaUnderSMDPadViolationCaption {
            get {
                return ResourceManager.GetString("ViaUnderSMDPadViolationCaption", resourceCulture);
            }
        }

        public static string ViewAction {
            get {
                return ResourceManager.GetString("ViewAction", resourceCulture);
            }
        }

        public static string ViewDetails {
            get {
                return ResourceManager.GetString("ViewDetails", resourceCulture);
            }
        }

        public static string WorkspaceIsNotConnectedPromotionMessageMultipleConnection {
            get {
                return ResourceManager.GetString("WorkspaceIsNotConnectedPromotionMessageMultipleConnection", resourceCulture);
            }
        }

        public static string WorkspaceIsNotConnectedPromotionMessageOneConnection {
            get {
                return ResourceManager.GetString("WorkspaceIsNotConnectedPromotionMessageOneConnection", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string ZipCode {
            get {
                return ResourceManager.GetString("ZipCode", resourceCulture);
            }
        }
    }
}
