namespace Melnotro.LicenseManager
{

/// <summary>
/// Provides the client method invocations for the service endpoints as defined by the <see cref="ILicenseManagerService"/>.</summary>
/// <remarks>
/// This class extends the proxy ClientBase which also implements the service contract to provide operation invocation capabilities.
/// </remarks>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class LicenseManagerServiceClient : System.ServiceModel.ClientBase<global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService>, global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService {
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
    global::LicenseManager.ValidateSessionResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ValidateSession(global::LicenseManager.ValidateSessionRequest request) {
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
        global::LicenseManager.ValidateSessionRequest inValue = new global::LicenseManager.ValidateSessionRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // The call goes through the explicit interface implementation above, so every synchronous
        // wrapper shares one path to the channel. If the call throws, it throws before any out
        // value is set, so callers never see a partial result.
        global::LicenseManager.ValidateSessionResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ValidateSession(inValue);
        // The session check returns two separate things. The Message text comes back whether or
        // not the session is valid, so a non-empty message does not by itself mean failure.
        Message = retVal.Message;
        return retVal.SessionIsValid;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.ValidateSessionResponse> ValidateSessionAsync(global::LicenseManager.ValidateSessionRequest request) {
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
    global::LicenseManager.CreateLicenseObjectResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateLicenseObject(global::LicenseManager.CreateLicenseObjectRequest request) {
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
        global::LicenseManager.CreateLicenseObjectRequest inValue = new global::LicenseManager.CreateLicenseObjectRequest();
        inValue.Handle = Handle;
        inValue.Product = Product;
        // Both ErrorMessage and MethodResult are copied from the response before the Success flag
        // is returned. A caller can therefore inspect MethodResult even when the method returns
        // false.
        global::LicenseManager.CreateLicenseObjectResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateLicenseObject(inValue);
        ErrorMessage = retVal.ErrorMessage;
        MethodResult = retVal.MethodResult;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.CreateLicenseObjectResponse> CreateLicenseObjectAsync(global::LicenseManager.CreateLicenseObjectRequest request) {
        return base.Channel.CreateLicenseObjectAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.SafeLoginResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.SafeLogin(global::LicenseManager.SafeLoginRequest request) {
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
        global::LicenseManager.SafeLoginRequest inValue = new global::LicenseManager.SafeLoginRequest();
        inValue.Username = Username;
        inValue.Password = Password;
        // Handle is taken from the response whatever the value of Success. Callers should only use
        // it when the method returned true.
        global::LicenseManager.SafeLoginResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).SafeLogin(inValue);
        ErrorMessage = retVal.ErrorMessage;
        Handle = retVal.Handle;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.SafeLoginResponse> SafeLoginAsync(global::LicenseManager.SafeLoginRequest request) {
        return base.Channel.SafeLoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.CreateLicenseObjectsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateLicenseObjects(global::LicenseManager.CreateLicenseObjectsRequest request) {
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
        global::LicenseManager.CreateLicenseObjectsRequest inValue = new global::LicenseManager.CreateLicenseObjectsRequest();
        inValue.Handle = Handle;
        inValue.Products = Products;
        // DoNotCreateGroupAdmin is nullable and is passed through unchanged. Null is sent as null,
        // not as false, so the service decides the default.
        inValue.DoNotCreateGroupAdmin = DoNotCreateGroupAdmin;
        global::LicenseManager.CreateLicenseObjectsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateLicenseObjects(inValue);
        ErrorMessage = retVal.ErrorMessage;
        // MethodResults is a list result that can hold an outcome per product. The single Success
        // flag returned below does not replace checking it.
        MethodResults = retVal.MethodResults;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.CreateLicenseObjectsResponse> CreateLicenseObjectsAsync(global::LicenseManager.CreateLicenseObjectsRequest request) {
        return base.Channel.CreateLicenseObjectsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.UpdateLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateLicense(global::LicenseManager.UpdateLicenseRequest request) {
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
        global::LicenseManager.UpdateLicenseRequest inValue = new global::LicenseManager.UpdateLicenseRequest();
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        global::LicenseManager.UpdateLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateLicense(inValue);
        ErrorMessage = retVal.ErrorMessage;
        return retVal.Success;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.UpdateLicenseResponse> UpdateLicenseAsync(global::LicenseManager.UpdateLicenseRequest request) {
        return base.Channel.UpdateLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.LoginResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.Login(global::LicenseManager.LoginRequest request) {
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
        global::LicenseManager.LoginRequest inValue = new global::LicenseManager.LoginRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        inValue.Password = Password;
        inValue.Identity = Identity;
        inValue.LoginOptions = LoginOptions;
        // Login takes Identity and LoginOptions in addition to the credentials. It returns a
        // Result_Login object rather than a flag, so success has to be read from that object.
        global::LicenseManager.LoginResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).Login(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.LoginResponse> LoginAsync(global::LicenseManager.LoginRequest request) {
        return base.Channel.LoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.LoginBySessionResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.LoginBySession(global::LicenseManager.LoginBySessionRequest request) {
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
        global::LicenseManager.LoginBySessionRequest inValue = new global::LicenseManager.LoginBySessionRequest();
        inValue.APIVersion = APIVersion;
        inValue.SessionID = SessionID;
        inValue.Handle = Handle;
        // The session is identified by SessionID and an existing Handle together. Both values are
        // sent exactly as given.
        global::LicenseManager.LoginBySessionResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).LoginBySession(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.LoginBySessionResponse> LoginBySessionAsync(global::LicenseManager.LoginBySessionRequest request) {
        return base.Channel.LoginBySessionAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetAccountDetailsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetAccountDetails(global::LicenseManager.GetAccountDetailsRequest request) {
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
        global::LicenseManager.GetAccountDetailsRequest inValue = new global::LicenseManager.GetAccountDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::LicenseManager.GetAccountDetailsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetAccountDetails(inValue);
        Message = retVal.Message;
        return retVal.AccountDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetAccountDetailsResponse> GetAccountDetailsAsync(global::LicenseManager.GetAccountDetailsRequest request) {
        return base.Channel.GetAccountDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContact(global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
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
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest inValue = new global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse> GetLIC_AvailableLicenses_ForContactAsync(global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContactAD16Plus(global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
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
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest inValue = new global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // The AD16Plus variant sends the same request type as GetLIC_AvailableLicenses_ForContact
        // but invokes a separate operation. The two calls share their request and response shapes,
        // so a change to those types affects both.
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContactAD16Plus(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetLIC_AvailableLicenses_ForContactResponse> GetLIC_AvailableLicenses_ForContactAD16PlusAsync(global::LicenseManager.GetLIC_AvailableLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactAD16PlusAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailableLicenses_ForContactEx(global::LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest request) {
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
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest inValue = new global::LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // FeatureFilter is the only input beyond the ForContact call. The result is the Ex details
        // type, read from LicenseAssignmentExDetails.
        inValue.FeatureFilter = FeatureFilter;
        global::LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableLicenses_ForContactEx(inValue);
        Message = retVal.Message;
        return retVal.LicenseAssignmentExDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetLIC_AvailableLicenses_ForContactExResponse> GetLIC_AvailableLicenses_ForContactExAsync(global::LicenseManager.GetLIC_AvailableLicenses_ForContactExRequest request) {
        return base.Channel.GetLIC_AvailableLicenses_ForContactExAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailableStandaloneLicenses_ForContact(global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest request) {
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
        global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest inValue = new global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        // Version is sent as a string, unparsed, so its format is whatever the service expects.
        inValue.Version = Version;
        global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailableStandaloneLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactResponse> GetLIC_AvailableStandaloneLicenses_ForContactAsync(global::LicenseManager.GetLIC_AvailableStandaloneLicenses_ForContactRequest request) {
        return base.Channel.GetLIC_AvailableStandaloneLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.EnableDisableProfileResponce global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.EnableDisableProfile(global::LicenseManager.EnableDisableProfileRequest request) {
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
        global::LicenseManager.EnableDisableProfileRequest inValue = new global::LicenseManager.EnableDisableProfileRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        // Enabled is a plain bool, so this one call both enables and disables the profile
        // depending on its value.
        inValue.Enabled = Enabled;
        global::LicenseManager.EnableDisableProfileResponce retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).EnableDisableProfile(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.EnableDisableProfileResponce> EnableDisableProfileAsync(global::LicenseManager.EnableDisableProfileRequest request) {
        return base.Channel.EnableDisableProfileAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetPreferencesUrlForDownloadResponce global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetPreferencesUrlForDownload(global::LicenseManager.GetPreferencesUrlForDownloadRequest request) {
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
        global::LicenseManager.GetPreferencesUrlForDownloadRequest inValue = new global::LicenseManager.GetPreferencesUrlForDownloadRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.HardwareIdentifier = HardwareIdentifier;
        global::LicenseManager.GetPreferencesUrlForDownloadResponce retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetPreferencesUrlForDownload(inValue);
        // PreferencesURL is copied from the response even when IdentifierMatches is false. Callers
        // should check the return value before using the URL.
        PreferencesURL = retVal.PreferencesURL;
        Message = retVal.Message;
        return retVal.IdentifierMatches;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetPreferencesUrlForDownloadResponce> GetPreferencesUrlForDownloadAsync(global::LicenseManager.GetPreferencesUrlForDownloadRequest request) {
        return base.Channel.GetPreferencesUrlForDownloadAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.GetPreferencesUrlForUploadResponce global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetPreferencesUrlForUpload(global::LicenseManager.GetPreferencesUrlForUploadRequest request) {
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
        global::LicenseManager.GetPreferencesUrlForUploadRequest inValue = new global::LicenseManager.GetPreferencesUrlForUploadRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.HardwareIdentifier = HardwareIdentifier;
        global::LicenseManager.GetPreferencesUrlForUploadResponce retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetPreferencesUrlForUpload(inValue);
        // The upload variant mirrors the download one. The returned flag reports whether the
        // hardware identifier matched, not whether the URL exists.
        PreferencesURL = retVal.PreferencesURL;
        Message = retVal.Message;
        return retVal.IdentifierMatches;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.GetPreferencesUrlForUploadResponce> GetPreferencesUrlForUploadAsync(global::LicenseManager.GetPreferencesUrlForUploadRequest request) {
        return base.Channel.GetPreferencesUrlForUploadAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.ResetPasswordResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ResetPassword(global::LicenseManager.ResetPasswordRequest request) {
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
        global::LicenseManager.ResetPasswordRequest inValue = new global::LicenseManager.ResetPasswordRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        // This call carries no Handle, only Username and SpaceId, so it can run before sign-in.
        inValue.SpaceId = SpaceId;
        global::LicenseManager.ResetPasswordResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ResetPassword(inValue);
        Message = retVal.Message;
        return retVal.ResetResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.ResetPasswordResponse> ResetPasswordAsync(global::LicenseManager.ResetPasswordRequest request) {
        return base.Channel.ResetPasswordAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLicenseLinkedToBoardInstance(global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceRequest request) {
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
        global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceRequest inValue = new global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceRequest();
        inValue.APIVersion = APIVersion;
        inValue.BoardUniqueId = BoardUniqueId;
        // The board lookup also carries no Handle. Only the API version and the board id are sent.
        global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLicenseLinkedToBoardInstance(inValue);
        Message = retVal.Message;
        return retVal.LicenseLinkedToBoard;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceResponse> GetLicenseLinkedToBoardInstanceAsync(global::LicenseManager.Contracts.Data.GetLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.GetLicenseLinkedToBoardInstanceAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateLicenseLinkedToBoardInstance(global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceRequest request) {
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
        global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceRequest inValue = new global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.BoardUniqueId = BoardUniqueId;
        global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateLicenseLinkedToBoardInstance(inValue);
        // Success is an out value here and the License object is the return value. The License can
        // therefore be returned alongside Success == false, and callers must check the flag.
        Success = retVal.Success;
        Message = retVal.Message;
        return retVal.License;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceResponse> CreateLicenseLinkedToBoardInstanceAsync(global::LicenseManager.Contracts.Data.CreateLicenseLinkedToBoardInstanceRequest request) {
        return base.Channel.CreateLicenseLinkedToBoardInstanceAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.LeaseOnDemandLicenseLinkedToBoard(global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardRequest request) {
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
        global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardRequest inValue = new global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardRequest();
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
        global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).LeaseOnDemandLicenseLinkedToBoard(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardResponse> LeaseOnDemandLicenseLinkedToBoardAsync(global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseLinkedToBoardRequest request) {
        return base.Channel.LeaseOnDemandLicenseLinkedToBoardAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetExchangeRatesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetExchangeRates(global::LicenseManager.Contracts.Data.GetExchangeRatesRequest request) {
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
        global::LicenseManager.Contracts.Data.GetExchangeRatesRequest inValue = new global::LicenseManager.Contracts.Data.GetExchangeRatesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        global::LicenseManager.Contracts.Data.GetExchangeRatesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetExchangeRates(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetExchangeRatesResponse> GetExchangeRatesAsync(global::LicenseManager.Contracts.Data.GetExchangeRatesRequest request) {
        return base.Channel.GetExchangeRatesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetPRT_ContactDetails(global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsRequest request) {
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
        global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsRequest inValue = new global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetPRT_ContactDetails(inValue);
        Message = retVal.Message;
        return retVal.ContactDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsResponse> GetPRT_ContactDetailsAsync(global::LicenseManager.Contracts.Data.GetPRT_ContactDetailsRequest request) {
        return base.Channel.GetPRT_ContactDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetPRT_GlobalServiceUrl(global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlRequest request) {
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
        global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlRequest inValue = new global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ServiceName = ServiceName;
        global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetPRT_GlobalServiceUrl(inValue);
        Message = retVal.Message;
        return retVal.ServiceURL;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlResponse> GetPRT_GlobalServiceUrlAsync(global::LicenseManager.Contracts.Data.GetPRT_GlobalServiceUrlRequest request) {
        return base.Channel.GetPRT_GlobalServiceUrlAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenseAssignment(global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentRequest request) {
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
        global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentRequest inValue = new global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUIDIn = LicenseAssignmentGUIDIn;
        global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenseAssignment(inValue);
        // The service echoes the assignment GUID back in LicenseAssignmentGUIDOut. The In and Out
        // values are separate fields and need not be equal.
        LicenseAssignmentGUIDOut = retVal.LicenseAssignmentGUIDOut;
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentResponse> GetLIC_ActiveLeasesForLicenseAssignmentAsync(global::LicenseManager.Contracts.Data.GetActiveLeasesForLicenseAssignmentRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignmentAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenseAssignments(global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsRequest request) {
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
        global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsRequest inValue = new global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // A list of assignment GUIDs is sent in one request and answered with one combined
        // certificate-details result.
        inValue.LicenseAssignmentGUIDS = LicenseAssignmentGUIDS;
        global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenseAssignments(inValue);
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsResponse> GetLIC_ActiveLeasesForLicenseAssignmentsAsync(global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicenseAssignmentsRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAssignmentsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetLeasesForLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicense(global::LicenseManager.Contracts.Data.GetLeasesForLicenseRequest request) {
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
        global::LicenseManager.Contracts.Data.GetLeasesForLicenseRequest inValue = new global::LicenseManager.Contracts.Data.GetLeasesForLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUIDIn = LicenseGUIDIn;
        global::LicenseManager.Contracts.Data.GetLeasesForLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicense(inValue);
        // As with the assignment variant, the license GUID comes back in a separate Out field.
        LicenseGUIDOut = retVal.LicenseGUIDOut;
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetLeasesForLicenseResponse> GetLIC_ActiveLeasesForLicenseAsync(global::LicenseManager.Contracts.Data.GetLeasesForLicenseRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ActiveLeasesForLicenses(global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesRequest request) {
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
        global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesRequest inValue = new global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUIDs = LicenseGUIDs;
        global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ActiveLeasesForLicenses(inValue);
        Message = retVal.Message;
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesResponse> GetLIC_ActiveLeasesForLicensesAsync(global::LicenseManager.Contracts.Data.GetLIC_ActiveLeasesForLicensesRequest request) {
        return base.Channel.GetLIC_ActiveLeasesForLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.LeaseOnDemandLicense(global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseRequest request) {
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
        global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseRequest inValue = new global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseRequest();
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
        global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).LeaseOnDemandLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseResponse> LeaseOnDemandLicenseAsync(global::LicenseManager.Contracts.Data.LeaseOnDemandLicenseRequest request) {
        return base.Channel.LeaseOnDemandLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.ReturnLeaseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ReturnLease(global::LicenseManager.Contracts.Data.ReturnLeaseRequest request) {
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
        global::LicenseManager.Contracts.Data.ReturnLeaseRequest inValue = new global::LicenseManager.Contracts.Data.ReturnLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUID = LicenseAssignmentGUID;
        // The lease is returned for a specific assignment and node. NodeDetails identifies which
        // node's lease is meant.
        inValue.NodeDetails = NodeDetails;
        global::LicenseManager.Contracts.Data.ReturnLeaseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ReturnLease(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.ReturnLeaseResponse> ReturnLeaseAsync(global::LicenseManager.Contracts.Data.ReturnLeaseRequest request) {
        return base.Channel.ReturnLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.Contracts.Data.ForceReturnLeaseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ForceReturnLease(global::LicenseManager.Contracts.Data.ForceReturnLeaseRequest request) {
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
        global::LicenseManager.Contracts.Data.ForceReturnLeaseRequest inValue = new global::LicenseManager.Contracts.Data.ForceReturnLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // The force return works on a lease certificate GUID rather than an assignment GUID.
        // ReleaseComment travels with it.
        inValue.LeaseCertificateGUID = LeaseCertificateGUID;
        inValue.ReleaseComment = ReleaseComment;
        global::LicenseManager.Contracts.Data.ForceReturnLeaseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ForceReturnLease(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.Contracts.Data.ForceReturnLeaseResponse> ForceReturnLeaseAsync(global::LicenseManager.Contracts.Data.ForceReturnLeaseRequest request) {
        return base.Channel.ForceReturnLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ActivateStandaloneLicense(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ProductLineGUID = ProductLineGUID;
        inValue.LicenseGUID = LicenseGUID;
        inValue.Version = Version;
        // ActivatingSoftware is sent alongside NodeDetails and the result is a LIC_LeasedLicense,
        // not the on-demand lease type.
        inValue.ActivatingSoftware = ActivatingSoftware;
        inValue.NodeDetails = NodeDetails;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ActivateStandaloneLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicense;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseResponse> ActivateStandaloneLicenseAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ActivateStandaloneLicenseRequest request) {
        return base.Channel.ActivateStandaloneLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ValidateLicenseLease(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseAssignmentGUID = LicenseAssignmentGUID;
        inValue.NodeDetails = NodeDetails;
        // SeatCountWasExceeded is the caller's previous state. The return value is the service's
        // view of whether the count is still exceeded, so callers typically feed this result back
        // in on the next check.
        inValue.SeatCountWasExceeded = SeatCountWasExceeded;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ValidateLicenseLease(inValue);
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
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseResponse> ValidateLicenseLeaseAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.ValidateLicenseLeaseRequest request) {
        return base.Channel.ValidateLicenseLeaseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetAuthenticationMode(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest request) {
        return base.Channel.GetAuthenticationMode(request);
    }
    
    /// <summary>
    /// Gets the authentication mode.
    /// </summary>
    /// <returns>The authentication mode.</returns>
    public string GetAuthenticationMode() {
        // The request has no fields, so an empty request object is sent. This call needs neither a
        // handle nor an API version.
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest();
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetAuthenticationMode(inValue);
        return retVal.AuthenticationMode;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeResponse> global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetAuthenticationModeAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest request) {
        return base.Channel.GetAuthenticationModeAsync(request);
    }
    
    /// <summary>
    /// Gets the authentication mode async.
    /// </summary>
    /// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeResponse> GetAuthenticationModeAsync() {
        // The parameterless async form builds the same empty request and routes through the
        // explicit interface method.
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetAuthenticationModeRequest();
        return ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetAuthenticationModeAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.LoginResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.SimpleLogin(global::LicenseManager.LoginRequest request) {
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
        global::LicenseManager.LoginRequest inValue = new global::LicenseManager.LoginRequest();
        inValue.APIVersion = APIVersion;
        inValue.Username = Username;
        inValue.Password = Password;
        inValue.Identity = Identity;
        inValue.LoginOptions = LoginOptions;
        // SimpleLogin reuses the LoginRequest and LoginResponse types of Login but calls a
        // different service operation. Changing either message type affects both operations.
        global::LicenseManager.LoginResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).SimpleLogin(inValue);
        Message = retVal.Message;
        return retVal.LoginResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::LicenseManager.LoginResponse> SimpleLoginAsync(global::LicenseManager.LoginRequest request) {
        return base.Channel.SimpleLoginAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLicenseDetails(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // Id is sent as a string without parsing.
        inValue.Id = Id;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLicenseDetails(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsResponse> GetLicenseDetailsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLicenseDetailsRequest request) {
        return base.Channel.GetLicenseDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_LicenseDetails(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseDetails(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsResponse> GetLIC_LicenseDetailsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseDetailsRequest request) {
        return base.Channel.GetLIC_LicenseDetailsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateLicense_NotificationContact(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        inValue.ContactGUID = ContactGUID;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateLicense_NotificationContact(inValue);
        // UpdateResult is a Result_AddUpdate object. Message may carry detail even when that
        // result reports success.
        Message = retVal.Message;
        return retVal.UpdateResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactResponse> UpdateLicense_NotificationContactAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLicense_NotificationContactRequest request) {
        return base.Channel.UpdateLicense_NotificationContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_LicenseUsages(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // LastExecuted is sent for every lookup of this family, such as usages, kinds, permission
        // sets, products, scopes, licenses, product maps and product lines. It is passed unchanged
        // as a DateTime, so a default value goes out as DateTime.MinValue.
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseUsages(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesResponse> GetLIC_LicenseUsagesAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseUsagesRequest request) {
        return base.Channel.GetLIC_LicenseUsagesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_LicenseKinds(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseKinds(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsResponse> GetLIC_LicenseKindsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseKindsRequest request) {
        return base.Channel.GetLIC_LicenseKindsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_PermissionSets(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_PermissionSets(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsResponse> GetLIC_PermissionSetsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_PermissionSetsRequest request) {
        return base.Channel.GetLIC_PermissionSetsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_Products(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_Products(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsResponse> GetLIC_ProductsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_ProductsRequest request) {
        return base.Channel.GetLIC_ProductsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_LicenseGeographicScopes(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_LicenseGeographicScopes(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesResponse> GetLIC_LicenseGeographicScopesAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicenseGeographicScopesRequest request) {
        return base.Channel.GetLIC_LicenseGeographicScopesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_Licenses(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // GetLIC_Licenses adds ProductGUID and ActivationCode to the usual LastExecuted and Filter
        // inputs. All of them are sent as given, including null strings.
        inValue.LastExecuted = LastExecuted;
        inValue.ProductGUID = ProductGUID;
        inValue.Filter = Filter;
        inValue.ActivationCode = ActivationCode;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesResponse> GetLIC_LicensesAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.GetLIC_LicensesRequest request) {
        return base.Channel.GetLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateLIC_Products(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // Records is sent as one list and the answer is a single Result_AddUpdateList covering the
        // batch.
        inValue.Records = Records;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_Products(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsResponse> UpdateLIC_ProductsAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_ProductsRequest request) {
        return base.Channel.UpdateLIC_ProductsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateLIC_Licenses(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesRequest request) {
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
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesRequest inValue = new global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesResponse> UpdateLIC_LicensesAsync(global::Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService.UpdateLIC_LicensesRequest request) {
        return base.Channel.UpdateLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetLIC_ProductMapsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ProductMaps(global::tempuri.org.GetLIC_ProductMapsRequest request) {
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
        global::tempuri.org.GetLIC_ProductMapsRequest inValue = new global::tempuri.org.GetLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        // ProductGUIDs narrows the maps alongside Filter. Both are forwarded unchanged.
        inValue.ProductGUIDs = ProductGUIDs;
        global::tempuri.org.GetLIC_ProductMapsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetLIC_ProductMapsResponse> GetLIC_ProductMapsAsync(global::tempuri.org.GetLIC_ProductMapsRequest request) {
        return base.Channel.GetLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.AddLIC_ProductMapsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.AddLIC_ProductMaps(global::tempuri.org.AddLIC_ProductMapsRequest request) {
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
        global::tempuri.org.AddLIC_ProductMapsRequest inValue = new global::tempuri.org.AddLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::tempuri.org.AddLIC_ProductMapsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).AddLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.AddLIC_ProductMapsResponse> AddLIC_ProductMapsAsync(global::tempuri.org.AddLIC_ProductMapsRequest request) {
        return base.Channel.AddLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.UpdateLIC_ProductMapsResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateLIC_ProductMaps(global::tempuri.org.UpdateLIC_ProductMapsRequest request) {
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
        global::tempuri.org.UpdateLIC_ProductMapsRequest inValue = new global::tempuri.org.UpdateLIC_ProductMapsRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::tempuri.org.UpdateLIC_ProductMapsResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateLIC_ProductMaps(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.UpdateLIC_ProductMapsResponse> UpdateLIC_ProductMapsAsync(global::tempuri.org.UpdateLIC_ProductMapsRequest request) {
        return base.Channel.UpdateLIC_ProductMapsAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.AddLIC_LicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.AddLIC_Licenses(global::tempuri.org.AddLIC_LicensesRequest request) {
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
        global::tempuri.org.AddLIC_LicensesRequest inValue = new global::tempuri.org.AddLIC_LicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Records = Records;
        global::tempuri.org.AddLIC_LicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).AddLIC_Licenses(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.AddLIC_LicensesResponse> AddLIC_LicensesAsync(global::tempuri.org.AddLIC_LicensesRequest request) {
        return base.Channel.AddLIC_LicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.CreateLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateLicense(global::tempuri.org.CreateLicenseRequest request) {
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
        global::tempuri.org.CreateLicenseRequest inValue = new global::tempuri.org.CreateLicenseRequest();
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
        global::tempuri.org.CreateLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateLicense(inValue);
        Message = retVal.Message;
        return retVal.License;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.CreateLicenseResponse> CreateLicenseAsync(global::tempuri.org.CreateLicenseRequest request) {
        return base.Channel.CreateLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.CreateExtensionLicenseProductResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateExtensionLicenseProduct(global::tempuri.org.CreateExtensionLicenseProductRequest request) {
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
        global::tempuri.org.CreateExtensionLicenseProductRequest inValue = new global::tempuri.org.CreateExtensionLicenseProductRequest();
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
        global::tempuri.org.CreateExtensionLicenseProductResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateExtensionLicenseProduct(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.CreateExtensionLicenseProductResponse> CreateExtensionLicenseProductAsync(global::tempuri.org.CreateExtensionLicenseProductRequest request) {
        return base.Channel.CreateExtensionLicenseProductAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.SynchronizeWithZuoraResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.SynchronizeWithZuora(global::tempuri.org.SynchronizeWithZuoraRequest request) {
        return base.Channel.SynchronizeWithZuora(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Subscriptions">The subscriptions.</param>
    public string SynchronizeWithZuora(string APIVersion, string Handle, global::tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions) {
        global::tempuri.org.SynchronizeWithZuoraRequest inValue = new global::tempuri.org.SynchronizeWithZuoraRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Subscriptions = Subscriptions;
        global::tempuri.org.SynchronizeWithZuoraResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).SynchronizeWithZuora(inValue);
        // This wrapper returns only the response Message. It has no separate success flag, so the
        // caller has to interpret the text.
        return retVal.Message;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::tempuri.org.SynchronizeWithZuoraResponse> global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.SynchronizeWithZuoraAsync(global::tempuri.org.SynchronizeWithZuoraRequest request) {
        return base.Channel.SynchronizeWithZuoraAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Subscriptions">The subscriptions.</param>
    public global::System.Threading.Tasks.Task<global::tempuri.org.SynchronizeWithZuoraResponse> SynchronizeWithZuoraAsync(string APIVersion, string Handle, global::tempuri.org.MorfikListOfTZuoraSubscriptionN9IXULyb Subscriptions) {
        global::tempuri.org.SynchronizeWithZuoraRequest inValue = new global::tempuri.org.SynchronizeWithZuoraRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Subscriptions = Subscriptions;
        // The async form builds the same request and returns the task from the explicit interface
        // method without awaiting it.
        return ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).SynchronizeWithZuoraAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.UpdateZuoraLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateZuoraLicense(global::tempuri.org.UpdateZuoraLicenseRequest request) {
        return base.Channel.UpdateZuoraLicense(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="ZuoraLicense">The zuora license.</param>
    public string UpdateZuoraLicense(string APIVersion, string Handle, global::tempuri.org.TZuoraLicense ZuoraLicense) {
        global::tempuri.org.UpdateZuoraLicenseRequest inValue = new global::tempuri.org.UpdateZuoraLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ZuoraLicense = ZuoraLicense;
        global::tempuri.org.UpdateZuoraLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateZuoraLicense(inValue);
        // As with SynchronizeWithZuora, the Message string is the only output.
        return retVal.Message;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::tempuri.org.UpdateZuoraLicenseResponse> global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.UpdateZuoraLicenseAsync(global::tempuri.org.UpdateZuoraLicenseRequest request) {
        return base.Channel.UpdateZuoraLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="ZuoraLicense">The zuora license.</param>
    public global::System.Threading.Tasks.Task<global::tempuri.org.UpdateZuoraLicenseResponse> UpdateZuoraLicenseAsync(string APIVersion, string Handle, global::tempuri.org.TZuoraLicense ZuoraLicense) {
        global::tempuri.org.UpdateZuoraLicenseRequest inValue = new global::tempuri.org.UpdateZuoraLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ZuoraLicense = ZuoraLicense;
        return ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).UpdateZuoraLicenseAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetLIC_AvailablePrivateServerLicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailablePrivateServerLicenses(global::tempuri.org.GetLIC_AvailablePrivateServerLicensesRequest request) {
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
        global::tempuri.org.GetLIC_AvailablePrivateServerLicensesRequest inValue = new global::tempuri.org.GetLIC_AvailablePrivateServerLicensesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        // ProductLineGUIDs is a list, so one call covers several product lines for a contact.
        inValue.ProductLineGUIDs = ProductLineGUIDs;
        global::tempuri.org.GetLIC_AvailablePrivateServerLicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailablePrivateServerLicenses(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetLIC_AvailablePrivateServerLicensesResponse> GetLIC_AvailablePrivateServerLicensesAsync(global::tempuri.org.GetLIC_AvailablePrivateServerLicensesRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetPrivateServerLicensesForContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_AvailablePrivateServerLicenses_ForContact(global::tempuri.org.GetPrivateServerLicensesForContactRequest request) {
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
        global::tempuri.org.GetPrivateServerLicensesForContactRequest inValue = new global::tempuri.org.GetPrivateServerLicensesForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactGUID = ContactGUID;
        inValue.ProductLineGUID = ProductLineGUID;
        global::tempuri.org.GetPrivateServerLicensesForContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_AvailablePrivateServerLicenses_ForContact(inValue);
        Message = retVal.Message;
        return retVal.LicenseDetails;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetPrivateServerLicensesForContactResponse> GetLIC_AvailablePrivateServerLicenses_ForContactAsync(global::tempuri.org.GetPrivateServerLicensesForContactRequest request) {
        return base.Channel.GetLIC_AvailablePrivateServerLicenses_ForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.LeasePrivateServerLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.LeasePrivateServerLicense(global::tempuri.org.LeasePrivateServerLicenseRequest request) {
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
        global::tempuri.org.LeasePrivateServerLicenseRequest inValue = new global::tempuri.org.LeasePrivateServerLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LicenseGUID = LicenseGUID;
        // IsPrimary is always sent as a definite bool. The result is the plural LIC_LeasedLicenses
        // type.
        inValue.IsPrimary = IsPrimary;
        inValue.Version = Version;
        inValue.NodeDetails = NodeDetails;
        inValue.ProductLineGUID = ProductLineGUID;
        global::tempuri.org.LeasePrivateServerLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).LeasePrivateServerLicense(inValue);
        Message = retVal.Message;
        return retVal.LeasedLicenses;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.LeasePrivateServerLicenseResponse> LeasePrivateServerLicenseAsync(global::tempuri.org.LeasePrivateServerLicenseRequest request) {
        return base.Channel.LeasePrivateServerLicenseAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetLIC_ProductLinesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLIC_ProductLines(global::tempuri.org.GetLIC_ProductLinesRequest request) {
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
        global::tempuri.org.GetLIC_ProductLinesRequest inValue = new global::tempuri.org.GetLIC_ProductLinesRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.LastExecuted = LastExecuted;
        inValue.Filter = Filter;
        global::tempuri.org.GetLIC_ProductLinesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLIC_ProductLines(inValue);
        Message = retVal.Message;
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetLIC_ProductLinesResponse> GetLIC_ProductLinesAsync(global::tempuri.org.GetLIC_ProductLinesRequest request) {
        return base.Channel.GetLIC_ProductLinesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetEvaluationLicenseResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetEvaluationLicense(global::tempuri.org.GetEvaluationLicenseRequest request) {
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
        global::tempuri.org.GetEvaluationLicenseRequest inValue = new global::tempuri.org.GetEvaluationLicenseRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.UserId = UserId;
        inValue.PermissionSetId = PermissionSetId;
        // Duration is an int passed unchanged. The return value is the activation code, and
        // Message carries any service text.
        inValue.Duration = Duration;
        global::tempuri.org.GetEvaluationLicenseResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetEvaluationLicense(inValue);
        Message = retVal.Message;
        return retVal.ActivationCode;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetEvaluationLicenseResponse> GetEvaluationLicenseAsync(global::tempuri.org.GetEvaluationLicenseRequest request) {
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
    global::LicenseManager.ExtendEvaluationResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ExtendEvaluation(global::LicenseManager.ExtendEvaluationRequest request) {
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
        global::LicenseManager.ExtendEvaluationRequest inValue = new global::LicenseManager.ExtendEvaluationRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Email = Email;
        // Days is an int sent unchanged. This wrapper has no Message output and returns only
        // WebResult.
        inValue.Days = Days;
        inValue.ProductLineId = ProductLineId;
        global::LicenseManager.ExtendEvaluationResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ExtendEvaluation(inValue);
        return retVal.WebResult;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::LicenseManager.ExtendEvaluationResponse> global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.ExtendEvaluationAsync(global::LicenseManager.ExtendEvaluationRequest request) {
        return base.Channel.ExtendEvaluationAsync(request);
    }
    
    /// <remarks/>
	/// <param name="APIVersion">The API version.</param>
	/// <param name="Handle">The handle.</param>
	/// <param name="Email">The email.</param>
	/// <param name="Days">The days.</param>
	/// <param name="ProductLineId">The product line id.</param>
    public global::System.Threading.Tasks.Task<global::LicenseManager.ExtendEvaluationResponse> ExtendEvaluationAsync(string APIVersion, string Handle, string Email, int Days, string ProductLineId) {
        global::LicenseManager.ExtendEvaluationRequest inValue = new global::LicenseManager.ExtendEvaluationRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.Email = Email;
        inValue.Days = Days;
        inValue.ProductLineId = ProductLineId;
        // The task comes from the explicit interface method, and the caller reads WebResult from
        // the completed response.
        return ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).ExtendEvaluationAsync(inValue);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetLatestPermissionSetResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetLatestPermissionSet(global::tempuri.org.GetLatestPermissionSetRequest request) {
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
        global::tempuri.org.GetLatestPermissionSetRequest inValue = new global::tempuri.org.GetLatestPermissionSetRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        // DesignCapabilityId and ProductLineId together select the permission set. The returned
        // value is its id as a string.
        inValue.DesignCapabilityId = DesignCapabilityId;
        inValue.ProductLineId = ProductLineId;
        global::tempuri.org.GetLatestPermissionSetResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetLatestPermissionSet(inValue);
        Message = retVal.Message;
        return retVal.PermissionSetId;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetLatestPermissionSetResponse> GetLatestPermissionSetAsync(global::tempuri.org.GetLatestPermissionSetRequest request) {
        return base.Channel.GetLatestPermissionSetAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.GetActiveLeasesForContactResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.GetActiveLeasesForContact(global::tempuri.org.GetActiveLeasesForContactRequest request) {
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
        global::tempuri.org.GetActiveLeasesForContactRequest inValue = new global::tempuri.org.GetActiveLeasesForContactRequest();
        inValue.APIVersion = APIVersion;
        inValue.Handle = Handle;
        inValue.ContactId = ContactId;
        global::tempuri.org.GetActiveLeasesForContactResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).GetActiveLeasesForContact(inValue);
        Message = retVal.Message;
        // Unlike most lease queries, which return a details wrapper, this one returns a bare array
        // of certificates.
        return retVal.LeaseCertificates;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.GetActiveLeasesForContactResponse> GetActiveLeasesForContactAsync(global::tempuri.org.GetActiveLeasesForContactRequest request) {
        return base.Channel.GetActiveLeasesForContactAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::tempuri.org.CreateLicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.CreateLicenses(global::tempuri.org.CreateLicensesRequest request) {
        return base.Channel.CreateLicenses(request);
    }
    
    /// <summary>
    /// Creates the licenses.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="Licenses">The licenses.</param>
    /// <returns>The licenses.</returns>
    public global::tempuri.org.CreateLicenseResult[] CreateLicenses(string Handle, global::tempuri.org.CreateLicensesData[] Licenses) {
        global::tempuri.org.CreateLicensesRequest inValue = new global::tempuri.org.CreateLicensesRequest();
        inValue.Handle = Handle;
        // Licenses is an array sent in one request. The response array is returned as it stands,
        // with no per-item checks here.
        inValue.Licenses = Licenses;
        global::tempuri.org.CreateLicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).CreateLicenses(inValue);
        return retVal.Licenses;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    public global::System.Threading.Tasks.Task<global::tempuri.org.CreateLicensesResponse> CreateLicensesAsync(global::tempuri.org.CreateLicensesRequest request) {
        return base.Channel.CreateLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>
	/// The object returned from the endpoint.
	/// </returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::LicenseManager.DeactivateLicensesResponse global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.DeactivateLicenses(global::tempuri.org.DeactivateLicensesRequest request) {
        return base.Channel.DeactivateLicenses(request);
    }
    
    /// <summary>
    /// Deactivates the licenses.
    /// </summary>
    /// <param name="Handle">The handle.</param>
    /// <param name="LicenseIds">The license ids.</param>
    /// <returns><c>true</c> if the licenses were deactivated, <c>false</c> otherwise.</returns>
    public bool DeactivateLicenses(string Handle, string[] LicenseIds) {
        global::tempuri.org.DeactivateLicensesRequest inValue = new global::tempuri.org.DeactivateLicensesRequest();
        inValue.Handle = Handle;
        // LicenseIds is sent as an array. The single bool result covers the whole batch.
        inValue.LicenseIds = LicenseIds;
        global::LicenseManager.DeactivateLicensesResponse retVal = ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).DeactivateLicenses(inValue);
        return retVal.Result;
    }
    
    /// <remarks/>
	/// <param name="request">The object sent to the endpoint.</param>
	/// <returns>The task object representing the asynchronous operation.</returns>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    global::System.Threading.Tasks.Task<global::LicenseManager.DeactivateLicensesResponse> global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService.DeactivateLicensesAsync(global::tempuri.org.DeactivateLicensesRequest request) {
        return base.Channel.DeactivateLicensesAsync(request);
    }
    
    /// <remarks/>
	/// <param name="Handle">The handle.</param>
	/// <param name="LicenseIds">The license ids.</param>
    public global::System.Threading.Tasks.Task<global::LicenseManager.DeactivateLicensesResponse> DeactivateLicensesAsync(string Handle, string[] LicenseIds) {
        global::tempuri.org.DeactivateLicensesRequest inValue = new global::tempuri.org.DeactivateLicensesRequest();
        inValue.Handle = Handle;
        inValue.LicenseIds = LicenseIds;
        // The async form returns the response task without awaiting it, so Result is read from the
        // completed response.
        return ((global::Melnotro.Melmedex.Panel.Panels.Collaboration.Client.Panel.LicenseManager.ILicenseManagerService)(this)).DeactivateLicensesAsync(inValue);
    }
}
}
