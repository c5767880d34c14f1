namespace Melnotro.LicenseManager
{

/// <summary>
/// Provides the client method invocations for the service endpoints as defined by the <see cref="ILicenseManagerService"/>.</summary>
/// <remarks>
/// This class extends the proxy ClientBase which also implements the service contract to provide operation invocation capabilities.
/// </remarks>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class LicenseManagerServiceClient : System.ServiceModel.ClientBase<global::Melnotro.LicenseManager.ILicenseManagerService>, global::Melnotro.LicenseManager.ILicenseManagerService {
    /// <summary>Initializes a new instance of the <see cref="LicenseManagerServiceClient"/> class.</summary>
    public LicenseManagerServiceClient() {
    }
    
    /// <summary>Initializes a new instance of the <see cref="LicenseManagerServiceClient"/> class.</summary>
    /// <param name="endpointConfigurationName">Name of the endpoint.</param>
    public LicenseManagerServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <summary>Initializes a new instance of the <see cref="LicenseManagerServiceClient"/> class.</summary>
    /// <param name="endpointConfigurationName">Name of the endpoint.</param>
    /// <param name="remoteAddress">The remote address.</param>
    public LicenseManagerServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <summary>Initializes a new instance of the <see cref="LicenseManagerServiceClient"/> class.</summary>
    /// <param name="endpointConfigurationName">Name of the endpoint.</param>
    /// <param name="remoteAddress">The remote address.</param>
    public LicenseManagerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <summary>Initializes a new instance of the <see cref="LicenseManagerServiceClient"/> class.</summary>
    /// <param name="binding">The binding.</param>
    /// <param name="remoteAddress">The remote address.</param>
    public LicenseManagerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ValidateSessionResponse Melnotro.LicenseManager.ILicenseManagerService.ValidateSession(global::Melnotro.LicenseManager.ValidateSessionRequest request) {
        // Explicit implementations like this one are hidden from IntelliSense by the
        // EditorBrowsable attribute. Callers normally use the flattened overload below. Both reach
        // the same operation on the underlying channel.
        return base.Channel.ValidateSession(request);
    }
    
    /// <summary>
    /// Validates the session.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Message">The message.</param>
    /// <returns><c>true</c> if the session is valid, <c>false</c> otherwise.</returns>
    public bool ValidateSession(string APIVersion, string Handle, out string Message) {
        global::Melnotro.LicenseManager.ValidateSessionRequest inValue = new global::Melnotro.LicenseManager.ValidateSessionRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // The call goes through the explicit interface implementation above, so every synchronous
        // wrapper shares one path to the channel. If the call throws, it throws before any out
        // value is set, so callers never see a partial result.
        global::Melnotro.LicenseManager.ValidateSessionResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ValidateSession(inValue);
        // The session check returns two separate things. The Message text comes back whether or
        // not the session is valid, so a non-empty message does not by itself mean failure.
        Message = retVal.Message;
        return retVal.SessionIsValid;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ValidateSessionResponse> ValidateSessionAsync(global::Melnotro.LicenseManager.ValidateSessionRequest request) {
        // The async form takes and returns the wrapped request and response types. There are no
        // out parameters, so the caller reads Message and the other outputs from the response
        // object once the task completes.
        return base.Channel.ValidateSessionAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateLicenseObjectResponse Melnotro.LicenseManager.ILicenseManagerService.CreateLicenseObject(global::Melnotro.LicenseManager.CreateLicenseObjectRequest request) {
        return base.Channel.CreateLicenseObject(request);
    }
    
    /// <summary>
    /// Creates the license object.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="Product">The product.</param>
    /// <param name="ErrorMessage">The error message.</param>
    /// <param name="MethodResult">The method result.</param>
    /// <returns><c>true</c> if the operation succeeded, <c>false</c> otherwise.</returns>
    public bool CreateLicenseObject(string Handle, global::tempuri.org.TLicenseObject Product, out string ErrorMessage, out global::tempuri.org.CreateLicenseObjectResult MethodResult) {
        global::Melnotro.LicenseManager.CreateLicenseObjectRequest inValue = new global::Melnotro.LicenseManager.CreateLicenseObjectRequest();
        inValue.Handle = Handle;
        inValue.Product = Product;
        // Both ErrorMessage and MethodResult are copied from the response before the Success flag
        // is returned. A caller can therefore inspect MethodResult even when the method returns
        // false.
        global::Melnotro.LicenseManager.CreateLicenseObjectResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateLicenseObject(inValue);
        ErrorMessage = retVal.ErrorMessage;
        MethodResult = retVal.MethodResult;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateLicenseObjectResponse> CreateLicenseObjectAsync(global::Melnotro.LicenseManager.CreateLicenseObjectRequest request) {
        return base.Channel.CreateLicenseObjectAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.SafeLoginResponse Melnotro.LicenseManager.ILicenseManagerService.SafeLogin(global::Melnotro.LicenseManager.SafeLoginRequest request) {
        return base.Channel.SafeLogin(request);
    }
    
    /// <summary>
    /// Safes the login.
    /// </summary>
    /// <param name="Username">The username.</param>
    /// <param name="Password">The password.</param>
    /// <param name="ErrorMessage">The error message.</param>
    /// <param name="Handle">The handle.</param>
    /// <returns><c>true</c> if the login succeeded, <c>false</c> otherwise.</returns>
    public bool SafeLogin(string Username, string Password, out string ErrorMessage, out string Handle) {
        global::Melnotro.LicenseManager.SafeLoginRequest inValue = new global::Melnotro.LicenseManager.SafeLoginRequest();
        inValue.Username = Username;
        inValue.Password = Password;
        // Handle is taken from the response whatever the value of Success. Callers should only use
        // it when the method returned true.
        global::Melnotro.LicenseManager.SafeLoginResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).SafeLogin(inValue);
        ErrorMessage = retVal.ErrorMessage;
        Handle = retVal.Handle;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.SafeLoginResponse> SafeLoginAsync(global::Melnotro.LicenseManager.SafeLoginRequest request) {
        return base.Channel.SafeLoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateLicenseObjectsResponse Melnotro.LicenseManager.ILicenseManagerService.CreateLicenseObjects(global::Melnotro.LicenseManager.CreateLicenseObjectsRequest request) {
        return base.Channel.CreateLicenseObjects(request);
    }
    
    /// <summary>
    /// Creates the license objects.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="Products">The products.</param>
    /// <param name="DoNotCreateGroupAdmin">The do not create group admin.</param>
    /// <param name="ErrorMessage">The error message.</param>
    /// <param name="MethodResults">The method results.</param>
    /// <returns><c>true</c> if the operation succeeded, <c>false</c> otherwise.</returns>
    public bool CreateLicenseObjects(string Handle, global::tempuri.org.MorfikListOfTLicenseObjectN9IXULyb Products, System.Nullable<bool> DoNotCreateGroupAdmin, out string ErrorMessage, out global::tempuri.org.CreateLicenseObjectResultList MethodResults) {
        global::Melnotro.LicenseManager.CreateLicenseObjectsRequest inValue = new global::Melnotro.LicenseManager.CreateLicenseObjectsRequest();
        inValue.Handle = Handle;
        inValue.Products = Products;
        // DoNotCreateGroupAdmin is nullable and is passed through unchanged. Null is sent as null,
        // not as false, so the service decides the default.
        inValue.DoNotCreateGroupAdmin = DoNotCreateGroupAdmin;
        global::Melnotro.LicenseManager.CreateLicenseObjectsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateLicenseObjects(inValue);
        ErrorMessage = retVal.ErrorMessage;
        // MethodResults is a list result that can hold an outcome per product. The single Success
        // flag returned below does not replace checking it.
        MethodResults = retVal.MethodResults;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateLicenseObjectsResponse> CreateLicenseObjectsAsync(global::Melnotro.LicenseManager.CreateLicenseObjectsRequest request) {
        return base.Channel.CreateLicenseObjectsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateLicense(global::Melnotro.LicenseManager.UpdateLicenseRequest request) {
        return base.Channel.UpdateLicense(request);
    }
    
    /// <summary>
    /// Updates the license.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseGUID">The license GUID.</param>
    /// <param name="ErrorMessage">The error message.</param>
    /// <returns><c>true</c> if the operation succeeded, <c>false</c> otherwise.</returns>
    public bool UpdateLicense(string Handle, string LicenseGUID, out string ErrorMessage) {
        global::Melnotro.LicenseManager.UpdateLicenseRequest inValue = new global::Melnotro.LicenseManager.UpdateLicenseRequest();
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        global::Melnotro.LicenseManager.UpdateLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateLicense(inValue);
        ErrorMessage = retVal.ErrorMessage;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateLicenseResponse> UpdateLicenseAsync(global::Melnotro.LicenseManager.UpdateLicenseRequest request) {
        return base.Channel.UpdateLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LoginResponse Melnotro.LicenseManager.ILicenseManagerService.Login(global::Melnotro.LicenseManager.LoginRequest request) {
        return base.Channel.Login(request);
    }
    
    /// <summary>
    /// Logins the specified API version.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Username">The username.</param>
    /// <param name="Password">The password.</param>
    /// <param name="Identity">The identity.</param>
    /// <param name="LoginOptions">The login options.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The login result.</returns>
    public global::tempuri.org.Result_Login Login(string APIVersion, string Username, string Password, string Identity, global::tempuri.org.LoginOptions LoginOptions, out string Message) {
        global::Melnotro.LicenseManager.LoginRequest inValue = new global::Melnotro.LicenseManager.LoginRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        inValue.Password = Password;
        inValue.Identity = Identity;
        inValue.LoginOptions = LoginOptions;
        // Login takes Identity and LoginOptions in addition to the credentials. It returns a
        // Result_Login object rather than a flag, so success has to be read from that object.
        global::Melnotro.LicenseManager.LoginResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).Login(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LoginResponse> LoginAsync(global::Melnotro.LicenseManager.LoginRequest request) {
        return base.Channel.LoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LoginBySessionResponse Melnotro.LicenseManager.ILicenseManagerService.LoginBySession(global::Melnotro.LicenseManager.LoginBySessionRequest request) {
        return base.Channel.LoginBySession(request);
    }
    
    /// <summary>
    /// Login the by session.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="SessionID">The session ID.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The login result.</returns>
    public global::tempuri.org.Result_Login LoginBySession(string APIVersion, string SessionID, string Handle, out string Message) {
        global::Melnotro.LicenseManager.LoginBySessionRequest inValue = new global::Melnotro.LicenseManager.LoginBySessionRequest();
        inValue.APIVersion = APIVersion;
        inValue.SessionID = SessionID;
        inValue.Handle = Handle;
        // The session is identified by SessionID and an existing Handle together. Both values are
        // sent exactly as given.
        global::Melnotro.LicenseManager.LoginBySessionResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).LoginBySession(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LoginBySessionResponse> LoginBySessionAsync(global::Melnotro.LicenseManager.LoginBySessionRequest request) {
        return base.Channel.LoginBySessionAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetAccountDetailsResponse Melnotro.LicenseManager.ILicenseManagerService.GetAccountDetails(global::Melnotro.LicenseManager.GetAccountDetailsRequest request) {
        return base.Channel.GetAccountDetails(request);
    }
    
    /// <summary>
    /// Gets the account details.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The account details.</returns>
    public global::LicenseManager.Contracts.Data.Result_AccountDetails GetAccountDetails(string APIVersion, string Handle, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetAccountDetailsRequest inValue = new global::Melnotro.LicenseManager.GetAccountDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetAccountDetailsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetAccountDetails(inValue);
        Message = retVal.Message;
        return retVal.AccountDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetAccountDetailsResponse> GetAccountDetailsAsync(global::Melnotro.LicenseManager.GetAccountDetailsRequest request) {
        return base.Channel.GetAccountDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContact(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContact(request);
    }
    
    /// <summary>
    /// Gets the LIC_ available licenses_ for contact.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC available licenses}_ for contact.</returns>
    public global::tempuri.org.LIC_AvailableLicenseDetails GetLIC_AvailableLicenses_ForContact(string APIVersion, string Handle, string ProductLineGUID, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest inValue = new global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse> GetLIC_AvailableLicenses_ForContactAsync(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContactAD16Plus(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactAD16Plus(request);
    }
    
    /// <summary>
    /// Gets the LIC_ available licenses_ for contact_ AD16 plus.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC available licenses}_ for contact_ AD16 plus.</returns>
    public global::tempuri.org.LIC_AvailableLicenseDetails GetLIC_AvailableLicenses_ForContactAD16Plus(string APIVersion, string Handle, string ProductLineGUID, out string Message) {
        // This request type is shared with the non-AD16Plus method, so the fields set here must
        // match the ones that method sets.
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest inValue = new global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // The AD16Plus variant sends the same request type as GetLIC_AvailableLicenses_ForContact
        // but invokes a separate operation. The two calls share their request and response shapes,
        // so a change to those types affects both.
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContactAD16Plus(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactResponse> GetLIC_AvailableLicenses_ForContactAD16PlusAsync(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactAD16PlusAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContactEx(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactEx(request);
    }
    
    /// <summary>
    /// Gets the available licenses_ for contact_ ex.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="FeatureFilter">The feature filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC available licenses}_ for contact_ ex.</returns>
    public global::tempuri.org.LIC_AvailableLicenseExDetails GetLIC_AvailableLicenses_ForContactEx(string APIVersion, string Handle, string ProductLineGUID, string FeatureFilter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest inValue = new global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // FeatureFilter is the only input beyond the ForContact call. The result is the Ex details
        // type, read from LicenseAssignmentExDetails.
        inValue.FeatureFilter = FeatureFilter;
        global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContactEx(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentExDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse> GetLIC_AvailableLicenses_ForContactExAsync(global::Melnotro.LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactExAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailableStandaloneLicenses_ForContact(global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableStandaloneLicenses_ForContact(request);
    }
    
    /// <summary>
    /// Gets the LIC_ available standalone licenses_ for contact.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="Version">The version.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC license details for standalone license}.Contact.</returns>
    public global::tempuri.org.LIC_LicenseDetails GetLIC_AvailableStandaloneLicenses_ForContact(string APIVersion, string Handle, string ProductLineGUID, string Version, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest inValue = new global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // Version is sent as a string, unparsed, so its format is whatever the service expects.
        inValue.Version = Version;
        global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableStandaloneLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse> GetLIC_AvailableStandaloneLicenses_ForContactAsync(global::Melnotro.LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableStandaloneLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.EnableDisableProfileResponce Melnotro.LicenseManager.ILicenseManagerService.EnableDisableProfile(global::Melnotro.LicenseManager.EnableDisableProfileRequest request) {
        return base.Channel.EnableDisableProfile(request);
    }
    
    /// <summary>
    /// Enables the disable profile.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ContactGUID">The contact GUID.</param>
    /// <param name="Enabled">if set to <c>true</c> [enabled].</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.PRT_Result EnableDisableProfile(string APIVersion, string Handle, string ContactGUID, bool Enabled, out string Message) {
        global::Melnotro.LicenseManager.EnableDisableProfileRequest inValue = new global::Melnotro.LicenseManager.EnableDisableProfileRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        // Enabled is a plain bool, so this one call both enables and disables the profile
        // depending on its value.
        inValue.Enabled = Enabled;
        global::Melnotro.LicenseManager.EnableDisableProfileResponce retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).EnableDisableProfile(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.EnableDisableProfileResponce> EnableDisableProfileAsync(global::Melnotro.LicenseManager.EnableDisableProfileRequest request) {
        return base.Channel.EnableDisableProfileAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadResponce Melnotro.LicenseManager.ILicenseManagerService.GetPreferencesUrlForDownload(global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadRequest request) {
        return base.Channel.GetPreferencesUrlForDownload(request);
    }
    
    /// <summary>
    /// Gets the preferences URL for download.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="HardwareIdentifier">The hardware identifier.</param>
    /// <param name="PreferencesURL">The preferences URL.</param>
    /// <param name="Message">The message.</param>
    /// <returns><c>true</c> if the hardware identifier matches, <c>false</c> otherwise.</returns>
    public bool GetPreferencesUrlForDownload(string APIVersion, string Handle, string HardwareIdentifier, out string PreferencesURL, out string Message) {
        global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadRequest inValue = new global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.HardwareIdentifier = HardwareIdentifier;
        global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadResponce retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetPreferencesUrlForDownload(inValue);
        // PreferencesURL is copied from the response even when IdentifierMatches is false. Callers
        // should check the return value before using the URL.
        PreferencesURL = retVal.PreferencesURL;
        Message = retVal.Message;
        return retVal.IdentifierMatches;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadResponce> GetPreferencesUrlForDownloadAsync(global::Melnotro.LicenseManager.GetPreferencesUrlForDownloadRequest request) {
        return base.Channel.GetPreferencesUrlForDownloadAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetPreferencesUrlForUploadResponce Melnotro.LicenseManager.ILicenseManagerService.GetPreferencesUrlForUpload(global::Melnotro.LicenseManager.GetPreferencesUrlForUploadRequest request) {
        return base.Channel.GetPreferencesUrlForUpload(request);
    }
    
    /// <summary>
    /// Gets the preferences URL for upload.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="HardwareIdentifier">The hardware identifier.</param>
    /// <param name="PreferencesURL">The preferences URL.</param>
    /// <param name="Message">The message.</param>
    /// <returns><c>true</c> if the hardware identifier matches, <c>false</c> otherwise.</returns>
    public bool GetPreferencesUrlForUpload(string APIVersion, string Handle, string HardwareIdentifier, out string PreferencesURL, out string Message) {
        global::Melnotro.LicenseManager.GetPreferencesUrlForUploadRequest inValue = new global::Melnotro.LicenseManager.GetPreferencesUrlForUploadRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.HardwareIdentifier = HardwareIdentifier;
        global::Melnotro.LicenseManager.GetPreferencesUrlForUploadResponce retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetPreferencesUrlForUpload(inValue);
        // The upload variant mirrors the download one. The returned flag reports whether the
        // hardware identifier matched, not whether the URL exists.
        PreferencesURL = retVal.PreferencesURL;
        Message = retVal.Message;
        return retVal.IdentifierMatches;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetPreferencesUrlForUploadResponce> GetPreferencesUrlForUploadAsync(global::Melnotro.LicenseManager.GetPreferencesUrlForUploadRequest request) {
        return base.Channel.GetPreferencesUrlForUploadAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ResetPasswordResponse Melnotro.LicenseManager.ILicenseManagerService.ResetPassword(global::Melnotro.LicenseManager.ResetPasswordRequest request) {
        return base.Channel.ResetPassword(request);
    }
    
    /// <summary>
    /// Resets the password.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Username">The username.</param>
    /// <param name="SpaceId">The space id.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The reset password result.</returns>
    public global::tempuri.org.ResetPasswordResult ResetPassword(string APIVersion, string Username, string SpaceId, out string Message) {
        global::Melnotro.LicenseManager.ResetPasswordRequest inValue = new global::Melnotro.LicenseManager.ResetPasswordRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        // This call carries no Handle, only Username and SpaceId, so it can run before sign-in.
        inValue.SpaceId = SpaceId;
        global::Melnotro.LicenseManager.ResetPasswordResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ResetPassword(inValue);
        Message = retVal.Message;
        return retVal.ResetResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ResetPasswordResponse> ResetPasswordAsync(global::Melnotro.LicenseManager.ResetPasswordRequest request) {
        return base.Channel.ResetPasswordAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceResponse Melnotro.LicenseManager.ILicenseManagerService.GetLicenseLinkedToBoardInstance(global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.GetLicenseLinkedToBoardInstance(request);
    }
    
    /// <summary>
    /// Gets the license linked to a board instance.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="BoardUniqueId">The board unique id.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The license linked to a board.</returns>
    public global::tempuri.org.LicenseLinkedToBoard GetLicenseLinkedToBoardInstance(string APIVersion, string BoardUniqueId, out string Message) {
        global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceRequest inValue = new global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceRequest();
        inValue.APIVersion = APIVersion;
        inValue.BoardUniqueId = BoardUniqueId;
        // The board lookup also carries no Handle. Only the API version and the board id are sent.
        global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLicenseLinkedToBoardInstance(inValue);
        Message = retVal.Message;
        return retVal.LicenseLinkedToBoard;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceResponse> GetLicenseLinkedToBoardInstanceAsync(global::Melnotro.LicenseManager.GetLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.GetLicenseLinkedToBoardInstanceAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceResponse Melnotro.LicenseManager.ILicenseManagerService.CreateLicenseLinkedToBoardInstance(global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.CreateLicenseLinkedToBoardInstance(request);
    }
    
    /// <summary>
    /// Create license linked to board instance.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="BoardUniqueId">The board unique id.</param>
    /// <param name="Success">if set to <c>true</c> [success].</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC license.</returns>
    public global::tempuri.org.LIC_License CreateLicenseLinkedToBoardInstance(string APIVersion, string Handle, string ProductLineGUID, string BoardUniqueId, out bool Success, out string Message) {
        global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceRequest inValue = new global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.BoardUniqueId = BoardUniqueId;
        global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateLicenseLinkedToBoardInstance(inValue);
        // Success is an out value here and the License object is the return value. The License can
        // therefore be returned alongside Success == false, and callers must check the flag.
        Success = retVal.Success;
        Message = retVal.Message;
        return retVal.License;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceResponse> CreateLicenseLinkedToBoardInstanceAsync(global::Melnotro.LicenseManager.CreateLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.CreateLicenseLinkedToBoardInstanceAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardResponse Melnotro.LicenseManager.ILicenseManagerService.LeaseOnDemandLicenseLinkedToBoard(global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardRequest request) {
        return base.Channel.LeaseOnDemandLicenseLinkedToBoard(request);
    }
    
    /// <summary>
    /// Lease on demand license linked to board.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="LicenseGUID">The license GUID.</param>
    /// <param name="Version">The version.</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="LeaseDuration">Duration of the lease.</param>
    /// <param name="LeaseKind">Kind of the lease.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The leased license.</returns>
    public global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeaseOnDemandLicenseLinkedToBoard(string APIVersion, string Handle, string ProductLineGUID, string LicenseGUID, string Version, string NodeDetails, System.DateTime LeaseDuration, string LeaseKind, out string Message) {
        global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardRequest inValue = new global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.LicenseGUID = LicenseGUID;
        inValue.Version = Version;
        inValue.NodeDetails = NodeDetails;
        // LeaseDuration is typed as a DateTime, not a TimeSpan, and is passed unchanged. Any
        // conversion between a length of time and a point in time is left to the caller and the
        // service.
        inValue.LeaseDuration = LeaseDuration;
        // LeaseKind is a free string sent as given. No validation happens on this side.
        inValue.LeaseKind = LeaseKind;
        global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).LeaseOnDemandLicenseLinkedToBoard(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardResponse> LeaseOnDemandLicenseLinkedToBoardAsync(global::Melnotro.LicenseManager.LeaseOnDemandLicenseLinkedToBoardRequest request) {
        return base.Channel.LeaseOnDemandLicenseLinkedToBoardAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetExchangeRatesResponse Melnotro.LicenseManager.ILicenseManagerService.GetExchangeRates(global::Melnotro.LicenseManager.GetExchangeRatesRequest request) {
        return base.Channel.GetExchangeRates(request);
    }
    
    /// <summary>
    /// Gets the exchange rates.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The exchange rates}.</returns>
    public global::tempuri.org.GetExchangeRatesResult GetExchangeRates(string APIVersion, string Handle, out string Message) {
        global::Melnotro.LicenseManager.GetExchangeRatesRequest inValue = new global::Melnotro.LicenseManager.GetExchangeRatesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        global::Melnotro.LicenseManager.GetExchangeRatesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetExchangeRates(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetExchangeRatesResponse> GetExchangeRatesAsync(global::Melnotro.LicenseManager.GetExchangeRatesRequest request) {
        return base.Channel.GetExchangeRatesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetPRT_ContactDetailsResponse Melnotro.LicenseManager.ILicenseManagerService.GetPRT_ContactDetails(global::Melnotro.LicenseManager.GetPRT_ContactDetailsRequest request) {
        return base.Channel.GetPRT_ContactDetails(request);
    }
    
    /// <summary>
    /// Gets the PRT_ contact details.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ contact details.</returns>
    public global::LicenseManager.Contracts.Data.Result_ContactDetails GetPRT_ContactDetails(string APIVersion, string Handle, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetPRT_ContactDetailsRequest inValue = new global::Melnotro.LicenseManager.GetPRT_ContactDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetPRT_ContactDetailsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetPRT_ContactDetails(inValue);
        Message = retVal.Message;
        return retVal.ContactDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetPRT_ContactDetailsResponse> GetPRT_ContactDetailsAsync(global::Melnotro.LicenseManager.GetPRT_ContactDetailsRequest request) {
        return base.Channel.GetPRT_ContactDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlResponse Melnotro.LicenseManager.ILicenseManagerService.GetPRT_GlobalServiceUrl(global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlRequest request) {
        return base.Channel.GetPRT_GlobalServiceUrl(request);
    }
    
    /// <summary>
    /// Gets the global service URL.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ServiceName">Name of the service.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The global service URL.</returns>
    public string GetPRT_GlobalServiceUrl(string APIVersion, string Handle, string ServiceName, out string Message) {
        global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlRequest inValue = new global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ServiceName = ServiceName;
        global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetPRT_GlobalServiceUrl(inValue);
        Message = retVal.Message;
        return retVal.ServiceURL;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlResponse> GetPRT_GlobalServiceUrlAsync(global::Melnotro.LicenseManager.GetPRT_GlobalServiceUrlRequest request) {
        return base.Channel.GetPRT_GlobalServiceUrlAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenseAssignment(global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignment(request);
    }
    
    /// <summary>
    /// Gets the LIC_ active leases for license assignment.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseAssignmentGUIDIn">The license assignment GUID in.</param>
    /// <param name="LicenseAssignmentGUIDOut">The license assignment GUID out.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC active leases for license assignment}.</returns>
    public global::tempuri.org.LIC_LicenseLeaseCertificateDetails GetLIC_ActiveLeasesForLicenseAssignment(string APIVersion, string Handle, string LicenseAssignmentGUIDIn, out string LicenseAssignmentGUIDOut, out string Message) {
        global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentRequest inValue = new global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUIDIn = LicenseAssignmentGUIDIn;
        global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenseAssignment(inValue);
        // The service echoes the assignment GUID back in LicenseAssignmentGUIDOut. The In and Out
        // values are separate fields and need not be equal.
        LicenseAssignmentGUIDOut = retVal.LicenseAssignmentGUIDOut;
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentResponse> GetLIC_ActiveLeasesForLicenseAssignmentAsync(global::Melnotro.LicenseManager.GetActiveLeasesForLicenseAssignmentRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignmentAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenseAssignments(global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignments(request);
    }
    
    /// <summary>
    /// Gets the active leases for license assignments.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseAssignmentGUIDS">The license assignment GUIDS.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC active leases for license assignments}.</returns>
    public global::tempuri.org.LIC_LicenseLeaseCertificateDetails GetLIC_ActiveLeasesForLicenseAssignments(string APIVersion, string Handle, global::tempuri.org.MorfikListOfstring LicenseAssignmentGUIDS, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // A list of assignment GUIDs is sent in one request and answered with one combined
        // certificate-details result.
        inValue.LicenseAssignmentGUIDS = LicenseAssignmentGUIDS;
        global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenseAssignments(inValue);
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsResponse> GetLIC_ActiveLeasesForLicenseAssignmentsAsync(global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicenseAssignmentsRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignmentsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLeasesForLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicense(global::Melnotro.LicenseManager.GetLeasesForLicenseRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicense(request);
    }
    
    /// <summary>
    /// Gets the active leases for license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseGUIDIn">The license GUID in.</param>
    /// <param name="LicenseGUIDOut">The license GUID out.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC active leases for license}.</returns>
    public global::tempuri.org.LIC_LicenseLeaseCertificateDetails GetLIC_ActiveLeasesForLicense(string APIVersion, string Handle, string LicenseGUIDIn, out string LicenseGUIDOut, out string Message) {
        global::Melnotro.LicenseManager.GetLeasesForLicenseRequest inValue = new global::Melnotro.LicenseManager.GetLeasesForLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUIDIn = LicenseGUIDIn;
        global::Melnotro.LicenseManager.GetLeasesForLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicense(inValue);
        // As with the assignment variant, the license GUID comes back in a separate Out field.
        LicenseGUIDOut = retVal.LicenseGUIDOut;
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLeasesForLicenseResponse> GetLIC_ActiveLeasesForLicenseAsync(global::Melnotro.LicenseManager.GetLeasesForLicenseRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenses(global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenses(request);
    }
    
    /// <summary>
    /// Gets the active leases for licenses.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseGUIDs">The license GUI ds.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC active leases for licenses}.</returns>
    public global::tempuri.org.LIC_LicenseLeaseCertificateDetails GetLIC_ActiveLeasesForLicenses(string APIVersion, string Handle, global::tempuri.org.MorfikListOfstring LicenseGUIDs, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUIDs = LicenseGUIDs;
        global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenses(inValue);
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesResponse> GetLIC_ActiveLeasesForLicensesAsync(global::Melnotro.LicenseManager.GetLIC_ActiveLeasesForLicensesRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LeaseOnDemandLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.LeaseOnDemandLicense(global::Melnotro.LicenseManager.LeaseOnDemandLicenseRequest request) {
        return base.Channel.LeaseOnDemandLicense(request);
    }
    
    /// <summary>
    /// Leases the on demand license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="LicenseAssignmentGUID">The license assignment GUID.</param>
    /// <param name="Version">The version.</param>
    /// <param name="Borrowed">if set to <c>true</c> [borrowed].</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="LeaseDuration">Duration of the lease.</param>
    /// <param name="LeaseKind">Kind of the lease.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC leased licence on demand}.</returns>
    public global::LicenseManager.Contracts.Data.LIC_LeasedLicense_OnDemand LeaseOnDemandLicense(string APIVersion, string Handle, string ProductLineGUID, string LicenseAssignmentGUID, string Version, bool Borrowed, string NodeDetails, System.DateTime LeaseDuration, string LeaseKind, out string Message) {
        global::Melnotro.LicenseManager.LeaseOnDemandLicenseRequest inValue = new global::Melnotro.LicenseManager.LeaseOnDemandLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.LicenseAssignmentGUID = LicenseAssignmentGUID;
        inValue.Version = Version;
        // Borrowed is the only input that distinguishes this call from the board-linked lease. It
        // always goes out as true or false, never null.
        inValue.Borrowed = Borrowed;
        inValue.NodeDetails = NodeDetails;
        // Same DateTime-typed lease duration as the board-linked lease, sent unchanged.
        inValue.LeaseDuration = LeaseDuration;
        inValue.LeaseKind = LeaseKind;
        global::Melnotro.LicenseManager.LeaseOnDemandLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).LeaseOnDemandLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LeaseOnDemandLicenseResponse> LeaseOnDemandLicenseAsync(global::Melnotro.LicenseManager.LeaseOnDemandLicenseRequest request) {
        return base.Channel.LeaseOnDemandLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ReturnLeaseResponse Melnotro.LicenseManager.ILicenseManagerService.ReturnLease(global::Melnotro.LicenseManager.ReturnLeaseRequest request) {
        return base.Channel.ReturnLease(request);
    }
    
    /// <summary>
    /// Returns the lease.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseAssignmentGUID">The license assignment GUID.</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.PRT_Result ReturnLease(string APIVersion, string Handle, string LicenseAssignmentGUID, string NodeDetails, out string Message) {
        global::Melnotro.LicenseManager.ReturnLeaseRequest inValue = new global::Melnotro.LicenseManager.ReturnLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUID = LicenseAssignmentGUID;
        // The lease is returned for a specific assignment and node. NodeDetails identifies which
        // node's lease is meant.
        inValue.NodeDetails = NodeDetails;
        global::Melnotro.LicenseManager.ReturnLeaseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ReturnLease(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ReturnLeaseResponse> ReturnLeaseAsync(global::Melnotro.LicenseManager.ReturnLeaseRequest request) {
        return base.Channel.ReturnLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ForceReturnLeaseResponse Melnotro.LicenseManager.ILicenseManagerService.ForceReturnLease(global::Melnotro.LicenseManager.ForceReturnLeaseRequest request) {
        return base.Channel.ForceReturnLease(request);
    }
    
    /// <summary>
    /// Forces the return lease.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LeaseCertificateGUID">The lease certificate GUID.</param>
    /// <param name="ReleaseComment">The release comment.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.PRT_Result ForceReturnLease(string APIVersion, string Handle, string LeaseCertificateGUID, string ReleaseComment, out string Message) {
        global::Melnotro.LicenseManager.ForceReturnLeaseRequest inValue = new global::Melnotro.LicenseManager.ForceReturnLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // The force return works on a lease certificate GUID rather than an assignment GUID.
        // ReleaseComment travels with it.
        inValue.LeaseCertificateGUID = LeaseCertificateGUID;
        inValue.ReleaseComment = ReleaseComment;
        global::Melnotro.LicenseManager.ForceReturnLeaseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ForceReturnLease(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ForceReturnLeaseResponse> ForceReturnLeaseAsync(global::Melnotro.LicenseManager.ForceReturnLeaseRequest request) {
        return base.Channel.ForceReturnLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ActivateStandaloneLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.ActivateStandaloneLicense(global::Melnotro.LicenseManager.ActivateStandaloneLicenseRequest request) {
        return base.Channel.ActivateStandaloneLicense(request);
    }
    
    /// <summary>
    /// Activates the standalone license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="LicenseGUID">The license GUID.</param>
    /// <param name="Version">The version.</param>
    /// <param name="ActivatingSoftware">The activating software.</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The leased license.</returns>
    public global::tempuri.org.LIC_LeasedLicense ActivateStandaloneLicense(string APIVersion, string Handle, string ProductLineGUID, string LicenseGUID, string Version, string ActivatingSoftware, string NodeDetails, out string Message) {
        global::Melnotro.LicenseManager.ActivateStandaloneLicenseRequest inValue = new global::Melnotro.LicenseManager.ActivateStandaloneLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.LicenseGUID = LicenseGUID;
        inValue.Version = Version;
        // ActivatingSoftware is sent alongside NodeDetails and the result is a LIC_LeasedLicense,
        // not the on-demand lease type.
        inValue.ActivatingSoftware = ActivatingSoftware;
        inValue.NodeDetails = NodeDetails;
        global::Melnotro.LicenseManager.ActivateStandaloneLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ActivateStandaloneLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ActivateStandaloneLicenseResponse> ActivateStandaloneLicenseAsync(global::Melnotro.LicenseManager.ActivateStandaloneLicenseRequest request) {
        return base.Channel.ActivateStandaloneLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ValidateLicenseLeaseResponse Melnotro.LicenseManager.ILicenseManagerService.ValidateLicenseLease(global::Melnotro.LicenseManager.ValidateLicenseLeaseRequest request) {
        return base.Channel.ValidateLicenseLease(request);
    }
    
    /// <summary>
    /// Validates the license lease.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseAssignmentGUID">The license assignment GUID.</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="SeatCountWasExceeded">if set to <c>true</c> [seat count was exceeded].</param>
    /// <param name="ForceReleaseSeat">if set to <c>true</c> [force release seat].</param>
    /// <param name="ReacquireSeat">if set to <c>true</c> [reacquire seat].</param>
    /// <param name="ForceReleasedByName">Name of the force released by.</param>
    /// <param name="ForceReleasedComment">The force released comment.</param>
    /// <param name="Message">The message.</param>
    /// <returns><c>true</c> if the seat count is still exceeded, <c>false</c> otherwise.</returns>
    public bool ValidateLicenseLease(string APIVersion, string Handle, string LicenseAssignmentGUID, string NodeDetails, bool SeatCountWasExceeded, out bool ForceReleaseSeat, out bool ReacquireSeat, out string ForceReleasedByName, out string ForceReleasedComment, out string Message) {
        global::Melnotro.LicenseManager.ValidateLicenseLeaseRequest inValue = new global::Melnotro.LicenseManager.ValidateLicenseLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUID = LicenseAssignmentGUID;
        inValue.NodeDetails = NodeDetails;
        // SeatCountWasExceeded is the caller's previous state. The return value is the service's
        // view of whether the count is still exceeded, so callers typically feed this result back
        // in on the next check.
        inValue.SeatCountWasExceeded = SeatCountWasExceeded;
        global::Melnotro.LicenseManager.ValidateLicenseLeaseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ValidateLicenseLease(inValue);
        // All four seat outputs are copied before the return. When ForceReleaseSeat is set,
        // ForceReleasedByName and ForceReleasedComment describe that release.
        ForceReleaseSeat = retVal.ForceReleaseSeat;
        ReacquireSeat = retVal.ReacquireSeat;
        ForceReleasedByName = retVal.ForceReleasedByName;
        ForceReleasedComment = retVal.ForceReleasedComment;
        Message = retVal.Message;
        return retVal.SeatCountStillExceeded;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ValidateLicenseLeaseResponse> ValidateLicenseLeaseAsync(global::Melnotro.LicenseManager.ValidateLicenseLeaseRequest request) {
        return base.Channel.ValidateLicenseLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetAuthenticationModeResponse Melnotro.LicenseManager.ILicenseManagerService.GetAuthenticationMode(global::Melnotro.LicenseManager.GetAuthenticationModeRequest request) {
        return base.Channel.GetAuthenticationMode(request);
    }
    
    /// <summary>
    /// Gets the authentication mode.
    /// </summary>
    /// <returns>The authentication mode.</returns>
    public string GetAuthenticationMode() {
        // The request has no fields, so an empty request object is sent. This call needs neither a
        // handle nor an API version.
        global::Melnotro.LicenseManager.GetAuthenticationModeRequest inValue = new global::Melnotro.LicenseManager.GetAuthenticationModeRequest();
        global::Melnotro.LicenseManager.GetAuthenticationModeResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetAuthenticationMode(inValue);
        return retVal.AuthenticationMode;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetAuthenticationModeResponse> Melnotro.LicenseManager.ILicenseManagerService.GetAuthenticationModeAsync(global::Melnotro.LicenseManager.GetAuthenticationModeRequest request) {
        return base.Channel.GetAuthenticationModeAsync(request);
    }
    
    /// <summary>
    /// Gets the authentication mode async.
    /// </summary>
    /// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetAuthenticationModeResponse> GetAuthenticationModeAsync() {
        // The parameterless async form builds the same empty request and routes through the
        // explicit interface method.
        global::Melnotro.LicenseManager.GetAuthenticationModeRequest inValue = new global::Melnotro.LicenseManager.GetAuthenticationModeRequest();
        return ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetAuthenticationModeAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LoginResponse Melnotro.LicenseManager.ILicenseManagerService.SimpleLogin(global::Melnotro.LicenseManager.LoginRequest request) {
        return base.Channel.SimpleLogin(request);
    }
    
    /// <summary>
    /// Simples the login.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Username">The username.</param>
    /// <param name="Password">The password.</param>
    /// <param name="Identity">The identity.</param>
    /// <param name="LoginOptions">The login options.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The simple login result.</returns>
    public global::tempuri.org.Result_Login SimpleLogin(string APIVersion, string Username, string Password, string Identity, global::tempuri.org.LoginOptions LoginOptions, out string Message) {
        // The request is filled exactly like Login's. Only the operation invoked on the next lines
        // differs.
        global::Melnotro.LicenseManager.LoginRequest inValue = new global::Melnotro.LicenseManager.LoginRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        inValue.Password = Password;
        inValue.Identity = Identity;
        inValue.LoginOptions = LoginOptions;
        // SimpleLogin reuses the LoginRequest and LoginResponse types of Login but calls a
        // different service operation. Changing either message type affects both operations.
        global::Melnotro.LicenseManager.LoginResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).SimpleLogin(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LoginResponse> SimpleLoginAsync(global::Melnotro.LicenseManager.LoginRequest request) {
        return base.Channel.SimpleLoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLicenseDetailsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLicenseDetails(global::Melnotro.LicenseManager.GetLicenseDetailsRequest request) {
        return base.Channel.GetLicenseDetails(request);
    }
    
    /// <summary>
    /// Gets the license details.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Id">The id.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The license details.</returns>
    public global::tempuri.org.LicenseDetails GetLicenseDetails(string APIVersion, string Handle, string Id, out string Message) {
        global::Melnotro.LicenseManager.GetLicenseDetailsRequest inValue = new global::Melnotro.LicenseManager.GetLicenseDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // Id is sent as a string without parsing.
        inValue.Id = Id;
        global::Melnotro.LicenseManager.GetLicenseDetailsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLicenseDetails(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLicenseDetailsResponse> GetLicenseDetailsAsync(global::Melnotro.LicenseManager.GetLicenseDetailsRequest request) {
        return base.Channel.GetLicenseDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_LicenseDetailsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_LicenseDetails(global::Melnotro.LicenseManager.GetLIC_LicenseDetailsRequest request) {
        return base.Channel.GetLIC_LicenseDetails(request);
    }
    
    /// <summary>
    /// Gets the license details.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The license details.</returns>
    public global::tempuri.org.LIC_LicenseDetails GetLIC_LicenseDetails(string APIVersion, string Handle, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_LicenseDetailsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_LicenseDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_LicenseDetailsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseDetails(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_LicenseDetailsResponse> GetLIC_LicenseDetailsAsync(global::Melnotro.LicenseManager.GetLIC_LicenseDetailsRequest request) {
        return base.Channel.GetLIC_LicenseDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateLicense_NotificationContactResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateLicense_NotificationContact(global::Melnotro.LicenseManager.UpdateLicense_NotificationContactRequest request) {
        return base.Channel.UpdateLicense_NotificationContact(request);
    }
    
    /// <summary>
    /// Updates the license_ notification contact.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseGUID">The license GUID.</param>
    /// <param name="ContactGUID">The contact GUID.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update result.</returns>
    public global::LicenseManager.Contracts.Data.Result_AddUpdate UpdateLicense_NotificationContact(string APIVersion, string Handle, string LicenseGUID, string ContactGUID, out string Message) {
        global::Melnotro.LicenseManager.UpdateLicense_NotificationContactRequest inValue = new global::Melnotro.LicenseManager.UpdateLicense_NotificationContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        inValue.ContactGUID = ContactGUID;
        global::Melnotro.LicenseManager.UpdateLicense_NotificationContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateLicense_NotificationContact(inValue);
        // UpdateResult is a Result_AddUpdate object. Message may carry detail even when that
        // result reports success.
        Message = retVal.Message;
        return retVal.UpdateResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateLicense_NotificationContactResponse> UpdateLicense_NotificationContactAsync(global::Melnotro.LicenseManager.UpdateLicense_NotificationContactRequest request) {
        return base.Channel.UpdateLicense_NotificationContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_LicenseUsagesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_LicenseUsages(global::Melnotro.LicenseManager.GetLIC_LicenseUsagesRequest request) {
        return base.Channel.GetLIC_LicenseUsages(request);
    }
    
    /// <summary>
    /// Gets the LIC_ license usages.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_LicenseUsages GetLIC_LicenseUsages(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_LicenseUsagesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_LicenseUsagesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // LastExecuted is sent for every lookup of this family, such as usages, kinds, permission
        // sets, products, scopes, licenses, product maps and product lines. It is passed unchanged
        // as a DateTime, so a default value goes out as DateTime.MinValue.
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_LicenseUsagesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseUsages(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_LicenseUsagesResponse> GetLIC_LicenseUsagesAsync(global::Melnotro.LicenseManager.GetLIC_LicenseUsagesRequest request) {
        return base.Channel.GetLIC_LicenseUsagesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_LicenseKindsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_LicenseKinds(global::Melnotro.LicenseManager.GetLIC_LicenseKindsRequest request) {
        return base.Channel.GetLIC_LicenseKinds(request);
    }
    
    /// <summary>
    /// Gets the LIC_ license kinds.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_LicenseKinds GetLIC_LicenseKinds(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_LicenseKindsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_LicenseKindsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_LicenseKindsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseKinds(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_LicenseKindsResponse> GetLIC_LicenseKindsAsync(global::Melnotro.LicenseManager.GetLIC_LicenseKindsRequest request) {
        return base.Channel.GetLIC_LicenseKindsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_PermissionSetsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_PermissionSets(global::Melnotro.LicenseManager.GetLIC_PermissionSetsRequest request) {
        return base.Channel.GetLIC_PermissionSets(request);
    }
    
    /// <summary>
    /// Gets the LIC_ permission sets.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_PermissionSets GetLIC_PermissionSets(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_PermissionSetsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_PermissionSetsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_PermissionSetsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_PermissionSets(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_PermissionSetsResponse> GetLIC_PermissionSetsAsync(global::Melnotro.LicenseManager.GetLIC_PermissionSetsRequest request) {
        return base.Channel.GetLIC_PermissionSetsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_ProductsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_Products(global::Melnotro.LicenseManager.GetLIC_ProductsRequest request) {
        return base.Channel.GetLIC_Products(request);
    }
    
    /// <summary>
    /// Gets the LIC_ products.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_Products GetLIC_Products(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_ProductsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_ProductsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_ProductsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_Products(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_ProductsResponse> GetLIC_ProductsAsync(global::Melnotro.LicenseManager.GetLIC_ProductsRequest request) {
        return base.Channel.GetLIC_ProductsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_LicenseGeographicScopes(global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesRequest request) {
        return base.Channel.GetLIC_LicenseGeographicScopes(request);
    }
    
    /// <summary>
    /// Gets the license geographic scopes}.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_LicenseGeographicScopes GetLIC_LicenseGeographicScopes(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseGeographicScopes(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesResponse> GetLIC_LicenseGeographicScopesAsync(global::Melnotro.LicenseManager.GetLIC_LicenseGeographicScopesRequest request) {
        return base.Channel.GetLIC_LicenseGeographicScopesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_LicensesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_Licenses(global::Melnotro.LicenseManager.GetLIC_LicensesRequest request) {
        return base.Channel.GetLIC_Licenses(request);
    }
    
    /// <summary>
    /// Gets the LIC_ licenses.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="ProductGUID">The product GUID.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="ActivationCode">The activation code.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_Licenses GetLIC_Licenses(string APIVersion, string Handle, System.DateTime LastExecuted, string ProductGUID, string Filter, string ActivationCode, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_LicensesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // GetLIC_Licenses adds ProductGUID and ActivationCode to the usual LastExecuted and Filter
        // inputs. All of them are sent as given, including null strings.
        inValue.LastExecuted = LastExecuted;
        inValue.ProductGUID = ProductGUID;
        inValue.Filter = Filter;
        inValue.ActivationCode = ActivationCode;
        global::Melnotro.LicenseManager.GetLIC_LicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_LicensesResponse> GetLIC_LicensesAsync(global::Melnotro.LicenseManager.GetLIC_LicensesRequest request) {
        return base.Channel.GetLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateLIC_ProductsResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateLIC_Products(global::Melnotro.LicenseManager.UpdateLIC_ProductsRequest request) {
        return base.Channel.UpdateLIC_Products(request);
    }
    
    /// <summary>
    /// Updates the LIC_ products.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Records">The records.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update list result.</returns>
    public global::tempuri.org.Result_AddUpdateList UpdateLIC_Products(string APIVersion, string Handle, global::tempuri.org.MorfikListOfLIC_ProductN9IXULyb Records, out string Message) {
        global::Melnotro.LicenseManager.UpdateLIC_ProductsRequest inValue = new global::Melnotro.LicenseManager.UpdateLIC_ProductsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // Records is sent as one list and the answer is a single Result_AddUpdateList covering the
        // batch.
        inValue.Records = Records;
        global::Melnotro.LicenseManager.UpdateLIC_ProductsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_Products(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateLIC_ProductsResponse> UpdateLIC_ProductsAsync(global::Melnotro.LicenseManager.UpdateLIC_ProductsRequest request) {
        return base.Channel.UpdateLIC_ProductsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateLIC_LicensesResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateLIC_Licenses(global::Melnotro.LicenseManager.UpdateLIC_LicensesRequest request) {
        return base.Channel.UpdateLIC_Licenses(request);
    }
    
    /// <summary>
    /// Updates the LIC_ licenses.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Records">The records.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update list result.</returns>
    public global::tempuri.org.Result_AddUpdateList UpdateLIC_Licenses(string APIVersion, string Handle, global::tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records, out string Message) {
        global::Melnotro.LicenseManager.UpdateLIC_LicensesRequest inValue = new global::Melnotro.LicenseManager.UpdateLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::Melnotro.LicenseManager.UpdateLIC_LicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateLIC_LicensesResponse> UpdateLIC_LicensesAsync(global::Melnotro.LicenseManager.UpdateLIC_LicensesRequest request) {
        return base.Channel.UpdateLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_ProductMapsResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ProductMaps(global::Melnotro.LicenseManager.GetLIC_ProductMapsRequest request) {
        return base.Channel.GetLIC_ProductMaps(request);
    }
    
    /// <summary>
    /// Gets the LIC_ product maps.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="ProductGUIDs">The product GUI ds.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_ProductMaps GetLIC_ProductMaps(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, global::tempuri.org.MorfikListOfstring ProductGUIDs, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_ProductMapsRequest inValue = new global::Melnotro.LicenseManager.GetLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        // ProductGUIDs narrows the maps alongside Filter. Both are forwarded unchanged.
        inValue.ProductGUIDs = ProductGUIDs;
        global::Melnotro.LicenseManager.GetLIC_ProductMapsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_ProductMapsResponse> GetLIC_ProductMapsAsync(global::Melnotro.LicenseManager.GetLIC_ProductMapsRequest request) {
        return base.Channel.GetLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.AddLIC_ProductMapsResponse Melnotro.LicenseManager.ILicenseManagerService.AddLIC_ProductMaps(global::Melnotro.LicenseManager.AddLIC_ProductMapsRequest request) {
        return base.Channel.AddLIC_ProductMaps(request);
    }
    
    /// <summary>
    /// Adds the LIC_ product maps.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Records">The records.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update list result.</returns>
    public global::tempuri.org.Result_AddUpdateList AddLIC_ProductMaps(string APIVersion, string Handle, global::tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records, out string Message) {
        global::Melnotro.LicenseManager.AddLIC_ProductMapsRequest inValue = new global::Melnotro.LicenseManager.AddLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::Melnotro.LicenseManager.AddLIC_ProductMapsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).AddLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.AddLIC_ProductMapsResponse> AddLIC_ProductMapsAsync(global::Melnotro.LicenseManager.AddLIC_ProductMapsRequest request) {
        return base.Channel.AddLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateLIC_ProductMapsResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateLIC_ProductMaps(global::Melnotro.LicenseManager.UpdateLIC_ProductMapsRequest request) {
        return base.Channel.UpdateLIC_ProductMaps(request);
    }
    
    /// <summary>
    /// Updates the LIC_ product maps.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Records">The records.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update list result.</returns>
    public global::tempuri.org.Result_AddUpdateList UpdateLIC_ProductMaps(string APIVersion, string Handle, global::tempuri.org.MorfikListOfLIC_ProductMapN9IXULyb Records, out string Message) {
        global::Melnotro.LicenseManager.UpdateLIC_ProductMapsRequest inValue = new global::Melnotro.LicenseManager.UpdateLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::Melnotro.LicenseManager.UpdateLIC_ProductMapsResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateLIC_ProductMapsResponse> UpdateLIC_ProductMapsAsync(global::Melnotro.LicenseManager.UpdateLIC_ProductMapsRequest request) {
        return base.Channel.UpdateLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.AddLIC_LicensesResponse Melnotro.LicenseManager.ILicenseManagerService.AddLIC_Licenses(global::Melnotro.LicenseManager.AddLIC_LicensesRequest request) {
        return base.Channel.AddLIC_Licenses(request);
    }
    
    /// <summary>
    /// Adds the LIC_ licenses.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Records">The records.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The add update list result.</returns>
    public global::tempuri.org.Result_AddUpdateList AddLIC_Licenses(string APIVersion, string Handle, global::tempuri.org.MorfikListOfLIC_LicenseN9IXULyb Records, out string Message) {
        global::Melnotro.LicenseManager.AddLIC_LicensesRequest inValue = new global::Melnotro.LicenseManager.AddLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::Melnotro.LicenseManager.AddLIC_LicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).AddLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.AddLIC_LicensesResponse> AddLIC_LicensesAsync(global::Melnotro.LicenseManager.AddLIC_LicensesRequest request) {
        return base.Channel.AddLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.CreateLicense(global::Melnotro.LicenseManager.CreateLicenseRequest request) {
        return base.Channel.CreateLicense(request);
    }
    
    /// <summary>
    /// Creates the license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="CampaignCode">The campaign code.</param>
    /// <param name="ProductGUID">The product GUID.</param>
    /// <param name="UserGUID">The user GUID.</param>
    /// <param name="OrganisationGUID">The organisation GUID.</param>
    /// <param name="UserCount">The user count.</param>
    /// <param name="StartDate">The start date.</param>
    /// <param name="EndDate">The end date.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC license.</returns>
    public global::tempuri.org.LIC_License CreateLicense(string APIVersion, string Handle, string CampaignCode, string ProductGUID, string UserGUID, string OrganisationGUID, int UserCount, System.Nullable<System.DateTime> StartDate, System.DateTime EndDate, out string Message) {
        global::Melnotro.LicenseManager.CreateLicenseRequest inValue = new global::Melnotro.LicenseManager.CreateLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.CampaignCode = CampaignCode;
        inValue.ProductGUID = ProductGUID;
        inValue.UserGUID = UserGUID;
        inValue.OrganisationGUID = OrganisationGUID;
        // UserCount is a plain int passed unchanged. Zero and negative values are not rejected on
        // this side.
        inValue.UserCount = UserCount;
        // StartDate is nullable and EndDate is not. A null start is sent as null, while EndDate
        // always carries a value.
        inValue.StartDate = StartDate;
        inValue.EndDate = EndDate;
        global::Melnotro.LicenseManager.CreateLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateLicense(inValue);
        Message = retVal.Message;
        return retVal.License;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateLicenseResponse> CreateLicenseAsync(global::Melnotro.LicenseManager.CreateLicenseRequest request) {
        return base.Channel.CreateLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateExtensionLicenseProductResponse Melnotro.LicenseManager.ILicenseManagerService.CreateExtensionLicenseProduct(global::Melnotro.LicenseManager.CreateExtensionLicenseProductRequest request) {
        return base.Channel.CreateExtensionLicenseProduct(request);
    }
    
    /// <summary>
    /// Creates the extension license product.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ExtensionID">The extension ID.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="PublisherGUID">The publisher GUID.</param>
    /// <param name="TechnologyName">Name of the technology.</param>
    /// <param name="LicenseTypeGUID">The license type GUID.</param>
    /// <param name="LicenseUsageGUID">The license usage GUID.</param>
    /// <param name="GeographicScopeGUID">The geographic scope GUID.</param>
    /// <param name="LicenseDuration">Duration of the license.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The create extension license product result.</returns>
    public global::tempuri.org.CreateExtensionLicenseProductResult CreateExtensionLicenseProduct(string APIVersion, string Handle, string ExtensionID, string ProductLineGUID, string PublisherGUID, string TechnologyName, string LicenseTypeGUID, string LicenseUsageGUID, string GeographicScopeGUID, int LicenseDuration, out string Message) {
        global::Melnotro.LicenseManager.CreateExtensionLicenseProductRequest inValue = new global::Melnotro.LicenseManager.CreateExtensionLicenseProductRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ExtensionID = ExtensionID;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.PublisherGUID = PublisherGUID;
        inValue.TechnologyName = TechnologyName;
        inValue.LicenseTypeGUID = LicenseTypeGUID;
        inValue.LicenseUsageGUID = LicenseUsageGUID;
        inValue.GeographicScopeGUID = GeographicScopeGUID;
        // LicenseDuration is an int whose unit is set by the service, and it is passed unchanged.
        inValue.LicenseDuration = LicenseDuration;
        global::Melnotro.LicenseManager.CreateExtensionLicenseProductResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateExtensionLicenseProduct(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateExtensionLicenseProductResponse> CreateExtensionLicenseProductAsync(global::Melnotro.LicenseManager.CreateExtensionLicenseProductRequest request) {
        return base.Channel.CreateExtensionLicenseProductAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.SynchronizeWithZuoraResponse Melnotro.LicenseManager.ILicenseManagerService.SynchronizeWithZuora(global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest request) {
        return base.Channel.SynchronizeWithZuora(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Subscriptions">The subscriptions.</param>
    public string SynchronizeWithZuora(string APIVersion, string Handle, global::tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions) {
        global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest inValue = new global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Subscriptions = Subscriptions;
        global::Melnotro.LicenseManager.SynchronizeWithZuoraResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).SynchronizeWithZuora(inValue);
        // This wrapper returns only the response Message. It has no separate success flag, so the
        // caller has to interpret the text.
        return retVal.Message;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.SynchronizeWithZuoraResponse> Melnotro.LicenseManager.ILicenseManagerService.SynchronizeWithZuoraAsync(global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest request) {
        return base.Channel.SynchronizeWithZuoraAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Subscriptions">The subscriptions.</param>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.SynchronizeWithZuoraResponse> SynchronizeWithZuoraAsync(string APIVersion, string Handle, global::tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions) {
        global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest inValue = new global::Melnotro.LicenseManager.SynchronizeWithZuoraRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Subscriptions = Subscriptions;
        // The async form builds the same request and returns the task from the explicit interface
        // method without awaiting it.
        return ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).SynchronizeWithZuoraAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.UpdateZuoraLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.UpdateZuoraLicense(global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest request) {
        return base.Channel.UpdateZuoraLicense(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="ZuoraLicense">The zuora license.</param>
    public string UpdateZuoraLicense(string APIVersion, string Handle, global::tempuri.org.TZuoraLicense ZuoraLicense) {
        global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest inValue = new global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ZuoraLicense = ZuoraLicense;
        global::Melnotro.LicenseManager.UpdateZuoraLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateZuoraLicense(inValue);
        // As with SynchronizeWithZuora, the Message string is the only output.
        return retVal.Message;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateZuoraLicenseResponse> Melnotro.LicenseManager.ILicenseManagerService.UpdateZuoraLicenseAsync(global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest request) {
        return base.Channel.UpdateZuoraLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="ZuoraLicense">The zuora license.</param>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.UpdateZuoraLicenseResponse> UpdateZuoraLicenseAsync(string APIVersion, string Handle, global::tempuri.org.TZuoraLicense ZuoraLicense) {
        global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest inValue = new global::Melnotro.LicenseManager.UpdateZuoraLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ZuoraLicense = ZuoraLicense;
        return ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).UpdateZuoraLicenseAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailablePrivateServerLicenses(global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicenses(request);
    }
    
    /// <summary>
    /// Gets the LIC_ available private server licenses.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ContactGUID">The contact GUID.</param>
    /// <param name="ProductLineGUIDs">The product line GU i ds.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC license details for private server}.</returns>
    public global::tempuri.org.LIC_LicenseDetails GetLIC_AvailablePrivateServerLicenses(string APIVersion, string Handle, string ContactGUID, global::tempuri.org.MorfikListOfstring ProductLineGUIDs, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        // ProductLineGUIDs is a list, so one call covers several product lines for a contact.
        inValue.ProductLineGUIDs = ProductLineGUIDs;
        global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailablePrivateServerLicenses(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesResponse> GetLIC_AvailablePrivateServerLicensesAsync(global::Melnotro.LicenseManager.GetLIC_AvailablePrivateServerLicensesRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_AvailablePrivateServerLicenses_ForContact(global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicenses_ForContact(request);
    }
    
    /// <summary>
    /// Gets the LIC_ available private server licenses_ for contact.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ContactGUID">The contact GUID.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC license details for private server}.Contact.</returns>
    public global::tempuri.org.LIC_LicenseDetails GetLIC_AvailablePrivateServerLicenses_ForContact(string APIVersion, string Handle, string ContactGUID, string ProductLineGUID, out string Message) {
        global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactRequest inValue = new global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        inValue.ProductLineGUID = ProductLineGUID;
        global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailablePrivateServerLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactResponse> GetLIC_AvailablePrivateServerLicenses_ForContactAsync(global::Melnotro.LicenseManager.GetPrivateServerLicensesForContactRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.LeasePrivateServerLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.LeasePrivateServerLicense(global::Melnotro.LicenseManager.LeasePrivateServerLicenseRequest request) {
        return base.Channel.LeasePrivateServerLicense(request);
    }
    
    /// <summary>
    /// Leases the private server license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseGUID">The license GUID.</param>
    /// <param name="IsPrimary">if set to <c>true</c> [is primary].</param>
    /// <param name="Version">The version.</param>
    /// <param name="NodeDetails">The node details.</param>
    /// <param name="ProductLineGUID">The product line GUID.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The LIC leased licenses}.</returns>
    public global::tempuri.org.LIC_LeasedLicenses LeasePrivateServerLicense(string APIVersion, string Handle, string LicenseGUID, bool IsPrimary, string Version, string NodeDetails, string ProductLineGUID, out string Message) {
        global::Melnotro.LicenseManager.LeasePrivateServerLicenseRequest inValue = new global::Melnotro.LicenseManager.LeasePrivateServerLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        // IsPrimary is always sent as a definite bool. The result is the plural LIC_LeasedLicenses
        // type.
        inValue.IsPrimary = IsPrimary;
        inValue.Version = Version;
        inValue.NodeDetails = NodeDetails;
        inValue.ProductLineGUID = ProductLineGUID;
        global::Melnotro.LicenseManager.LeasePrivateServerLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).LeasePrivateServerLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicenses;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.LeasePrivateServerLicenseResponse> LeasePrivateServerLicenseAsync(global::Melnotro.LicenseManager.LeasePrivateServerLicenseRequest request) {
        return base.Channel.LeasePrivateServerLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLIC_ProductLinesResponse Melnotro.LicenseManager.ILicenseManagerService.GetLIC_ProductLines(global::Melnotro.LicenseManager.GetLIC_ProductLinesRequest request) {
        return base.Channel.GetLIC_ProductLines(request);
    }
    
    /// <summary>
    /// Gets the LIC_ product lines.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="LastExecuted">The last executed.</param>
    /// <param name="Filter">The filter.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The PRT_ web result.</returns>
    public global::tempuri.org.Result_GetLIC_ProductLines GetLIC_ProductLines(string APIVersion, string Handle, System.DateTime LastExecuted, string Filter, out string Message) {
        global::Melnotro.LicenseManager.GetLIC_ProductLinesRequest inValue = new global::Melnotro.LicenseManager.GetLIC_ProductLinesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.LicenseManager.GetLIC_ProductLinesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLIC_ProductLines(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLIC_ProductLinesResponse> GetLIC_ProductLinesAsync(global::Melnotro.LicenseManager.GetLIC_ProductLinesRequest request) {
        return base.Channel.GetLIC_ProductLinesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetEvaluationLicenseResponse Melnotro.LicenseManager.ILicenseManagerService.GetEvaluationLicense(global::Melnotro.LicenseManager.GetEvaluationLicenseRequest request) {
        return base.Channel.GetEvaluationLicense(request);
    }
    
    /// <summary>
    /// Gets the evaluation license.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="UserId">The user id.</param>
    /// <param name="PermissionSetId">The permission set id.</param>
    /// <param name="Duration">The duration.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The activation code.</returns>
    public string GetEvaluationLicense(string APIVersion, string Handle, string UserId, string PermissionSetId, int Duration, out string Message) {
        global::Melnotro.LicenseManager.GetEvaluationLicenseRequest inValue = new global::Melnotro.LicenseManager.GetEvaluationLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.UserId = UserId;
        inValue.PermissionSetId = PermissionSetId;
        // Duration is an int passed unchanged. The return value is the activation code, and
        // Message carries any service text.
        inValue.Duration = Duration;
        global::Melnotro.LicenseManager.GetEvaluationLicenseResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetEvaluationLicense(inValue);
        Message = retVal.Message;
        return retVal.ActivationCode;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetEvaluationLicenseResponse> GetEvaluationLicenseAsync(global::Melnotro.LicenseManager.GetEvaluationLicenseRequest request) {
        return base.Channel.GetEvaluationLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="Handle">The handle.</param>
	/// <param name="EvaluationRequest">The evaluation request.</param>
    public global::tempuri.org.PRT_Result RequestEvaluation2(string Handle, global::tempuri.org.EvaluationRequest EvaluationRequest) {
        // Unlike the other operations, this one takes its parameters directly, with no wrapped
        // request type, so it forwards Handle and EvaluationRequest straight to the channel.
        return base.Channel.RequestEvaluation2(Handle, EvaluationRequest);
    }
    
    /// <remarks/>
	/// <param name="Handle">The handle.</param>
	/// <param name="EvaluationRequest">The evaluation request.</param>
    public global::System.Threading.Tasks.Task<global::tempuri.org.PRT_Result> RequestEvaluation2Async(string Handle, global::tempuri.org.EvaluationRequest EvaluationRequest) {
        return base.Channel.RequestEvaluation2Async(Handle, EvaluationRequest);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.ExtendEvaluationResponse Melnotro.LicenseManager.ILicenseManagerService.ExtendEvaluation(global::Melnotro.LicenseManager.ExtendEvaluationRequest request) {
        return base.Channel.ExtendEvaluation(request);
    }
    
    /// <summary>
    /// Extends the evaluation.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="Email">The email.</param>
    /// <param name="Days">The days.</param>
    /// <param name="ProductLineId">The product line id.</param>
    /// <returns>The extend evaluation result.</returns>
    public global::tempuri.org.ExtendEvaluationResult ExtendEvaluation(string APIVersion, string Handle, string Email, int Days, string ProductLineId) {
        global::Melnotro.LicenseManager.ExtendEvaluationRequest inValue = new global::Melnotro.LicenseManager.ExtendEvaluationRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Email = Email;
        // Days is an int sent unchanged. This wrapper has no Message output and returns only
        // WebResult.
        inValue.Days = Days;
        inValue.ProductLineId = ProductLineId;
        global::Melnotro.LicenseManager.ExtendEvaluationResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ExtendEvaluation(inValue);
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ExtendEvaluationResponse> Melnotro.LicenseManager.ILicenseManagerService.ExtendEvaluationAsync(global::Melnotro.LicenseManager.ExtendEvaluationRequest request) {
        return base.Channel.ExtendEvaluationAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Email">The email.</param>
	/// <param name="Days">The days.</param>
	/// <param name="ProductLineId">The product line id.</param>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.ExtendEvaluationResponse> ExtendEvaluationAsync(string APIVersion, string Handle, string Email, int Days, string ProductLineId) {
        global::Melnotro.LicenseManager.ExtendEvaluationRequest inValue = new global::Melnotro.LicenseManager.ExtendEvaluationRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Email = Email;
        inValue.Days = Days;
        inValue.ProductLineId = ProductLineId;
        // The task comes from the explicit interface method, and the caller reads WebResult from
        // the completed response.
        return ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).ExtendEvaluationAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetLatestPermissionSetResponse Melnotro.LicenseManager.ILicenseManagerService.GetLatestPermissionSet(global::Melnotro.LicenseManager.GetLatestPermissionSetRequest request) {
        return base.Channel.GetLatestPermissionSet(request);
    }
    
    /// <summary>
    /// Gets the latest permission set.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="DesignCapabilityId">The design capability id.</param>
    /// <param name="ProductLineId">The product line id.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The permission set id.</returns>
    public string GetLatestPermissionSet(string APIVersion, string Handle, string DesignCapabilityId, string ProductLineId, out string Message) {
        global::Melnotro.LicenseManager.GetLatestPermissionSetRequest inValue = new global::Melnotro.LicenseManager.GetLatestPermissionSetRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // DesignCapabilityId and ProductLineId together select the permission set. The returned
        // value is its id as a string.
        inValue.DesignCapabilityId = DesignCapabilityId;
        inValue.ProductLineId = ProductLineId;
        global::Melnotro.LicenseManager.GetLatestPermissionSetResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetLatestPermissionSet(inValue);
        Message = retVal.Message;
        return retVal.PermissionSetId;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetLatestPermissionSetResponse> GetLatestPermissionSetAsync(global::Melnotro.LicenseManager.GetLatestPermissionSetRequest request) {
        return base.Channel.GetLatestPermissionSetAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.GetActiveLeasesForContactResponse Melnotro.LicenseManager.ILicenseManagerService.GetActiveLeasesForContact(global::Melnotro.LicenseManager.GetActiveLeasesForContactRequest request) {
        return base.Channel.GetActiveLeasesForContact(request);
    }
    
    /// <summary>
    /// Gets the active leases for contact.
    /// </summary>
    /// <param name="APIVersion">The API version.</param>
    /// <param name="Handle">The handle.</param>
    /// <param name="ContactId">The contact id.</param>
    /// <param name="Message">The message.</param>
    /// <returns>The lease certificates}.</returns>
    public global::tempuri.org.LIC_LicenseLeaseCertificate[] GetActiveLeasesForContact(string APIVersion, string Handle, string ContactId, out string Message) {
        global::Melnotro.LicenseManager.GetActiveLeasesForContactRequest inValue = new global::Melnotro.LicenseManager.GetActiveLeasesForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactId = ContactId;
        global::Melnotro.LicenseManager.GetActiveLeasesForContactResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).GetActiveLeasesForContact(inValue);
        Message = retVal.Message;
        // Unlike most lease queries, which return a details wrapper, this one returns a bare array
        // of certificates.
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.GetActiveLeasesForContactResponse> GetActiveLeasesForContactAsync(global::Melnotro.LicenseManager.GetActiveLeasesForContactRequest request) {
        return base.Channel.GetActiveLeasesForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.CreateLicensesResponse Melnotro.LicenseManager.ILicenseManagerService.CreateLicenses(global::Melnotro.LicenseManager.CreateLicensesRequest request) {
        return base.Channel.CreateLicenses(request);
    }
    
    /// <summary>
    /// Creates the licenses.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="Licenses">The licenses.</param>
    /// <returns>The licenses.</returns>
    public global::tempuri.org.CreateLicenseResult[] CreateLicenses(string Handle, global::tempuri.org.CreateLicensesData[] Licenses) {
        global::Melnotro.LicenseManager.CreateLicensesRequest inValue = new global::Melnotro.LicenseManager.CreateLicensesRequest();
        inValue.Handle = Handle;
        // Licenses is an array sent in one request. The response array is returned as it stands,
        // with no per-item checks here.
        inValue.Licenses = Licenses;
        global::Melnotro.LicenseManager.CreateLicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).CreateLicenses(inValue);
        return retVal.Licenses;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.CreateLicensesResponse> CreateLicensesAsync(global::Melnotro.LicenseManager.CreateLicensesRequest request) {
        return base.Channel.CreateLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.LicenseManager.DeactivateLicensesResponse Melnotro.LicenseManager.ILicenseManagerService.DeactivateLicenses(global::Melnotro.LicenseManager.DeactivateLicensesRequest request) {
        return base.Channel.DeactivateLicenses(request);
    }
    
    /// <summary>
    /// Deactivates the licenses.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseIds">The license ids.</param>
    /// <returns><c>true</c> if the licenses were deactivated, <c>false</c> otherwise.</returns>
    public bool DeactivateLicenses(string Handle, string[] LicenseIds) {
        global::Melnotro.LicenseManager.DeactivateLicensesRequest inValue = new global::Melnotro.LicenseManager.DeactivateLicensesRequest();
        inValue.Handle = Handle;
        // LicenseIds is sent as an array. The single bool result covers the whole batch.
        inValue.LicenseIds = LicenseIds;
        global::Melnotro.LicenseManager.DeactivateLicensesResponse retVal = ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).DeactivateLicenses(inValue);
        return retVal.Result;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.DeactivateLicensesResponse> Melnotro.LicenseManager.ILicenseManagerService.DeactivateLicensesAsync(global::Melnotro.LicenseManager.DeactivateLicensesRequest request) {
        return base.Channel.DeactivateLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="Handle">The handle.</param>
	/// <param name="LicenseIds">The license ids.</param>
    public global::System.Threading.Tasks.Task<global::Melnotro.LicenseManager.DeactivateLicensesResponse> DeactivateLicensesAsync(string Handle, string[] LicenseIds) {
        global::Melnotro.LicenseManager.DeactivateLicensesRequest inValue = new global::Melnotro.LicenseManager.DeactivateLicensesRequest();
        inValue.Handle = Handle;
        inValue.LicenseIds = LicenseIds;
        // The async form returns the response task without awaiting it, so Result is read from the
        // completed response.
        return ((global::Melnotro.LicenseManager.ILicenseManagerService)(this)).DeactivateLicensesAsync(inValue);
    }
}
}
