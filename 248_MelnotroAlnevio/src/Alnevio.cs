/*
 * Declares the contracts for a client that queries a component catalogue served at a Uri, along
 * with the collaborators around it. The catalogue covers manufacturer and supplier components,
 * prices, stock, exchange rates, suppliers, manufacturers and categories. Almost every query takes
 * one typed request object and returns typed results, while ExecuteJsonRequestToAlnevio exchanges
 * plain strings with an endpoint named by the caller. A factory hands out clients, and a
 * connection-parameters provider exposes address and credentials and raises Updated when they
 * change. A credentials provider can be told which credentials failed, and two log interfaces take
 * text messages and per-request records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;
using Newtonsoft.Json;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Alnevio;

#region interfaces
public interface IAlnevioClient
{
	/// <summary>
	/// The session id is the only argument, and DisableLiveSession takes none, so the interface
	/// offers no way to end one particular session among several.
	/// </summary>
	void EnableLiveSession(string liveSessionId);
	void DisableLiveSession();
	void AuthInAdvance();

    List<AlternativeManufacturerComponent> GetAlternativeManufacturerComponentsById(RequestAlternativeManufacturerComponentsById request);
    ManufacturerComponentDetail GetManufacturerComponentById(RequestManufacturerComponentById request);
    List<ManufacturerComponent> GetManufacturerComponentsByDescriptiveSearch(RequestManufacturerComponentsByDescriptiveSearch request);
    List<ManufacturerComponentDetail> GetManufacturerComponentsByPartNumber(RequestManufacturerComponentsByPartNumber request);
    /// <summary>
    /// Returns nested lists, so callers get matches grouped per lookup rather than merged into one
    /// flat list.
    /// </summary>
    List<List<ManufacturerComponentDetail>> GetMultipleManufacturerComponentsByPartNumber(RequestMultipleManufacturerComponentsByPartNumber request);
    List<List<MelnotroManufacturerComponent>> GetMultipleManufacturerComponentsByPartNumberForMelnotro(RequestMultipleManufacturerComponentsByPartNumberForMelnotro request);
    List<CurrentPrice> GetPricingForMultipleSupplierComponentsById(RequestPricingForMultipleSupplierComponentsById request);
    List<CurrentPrice> GetPricingForSupplierComponentById(RequestPricingForSupplierComponentById request);
    List<ExchangeRateItem> GetExchangeRates(RequestExchangeRates request);
    List<PartNumberSuggestion> GetPartNumberSuggestion(RequestPartNumberSuggestion request);
    List<Stock> GetStockForMultipleSupplierComponentsById(RequestStockForMultipleSupplierComponentsById request);
    List<Stock> GetStockForSupplierComponentById(RequestStockForSupplierComponentById request);
    SubscriptionStatus GetSubscriptionStatus(RequestSubscriptionStatus request);
    SupplierComponent GetSupplierComponentById(RequestSupplierComponentById request);
    List<SupplierComponent> GetSupplierComponentsByManufacturerComponentId(RequestSupplierComponentsByManufacturerComponentId request);
    List<SupplierComponent> GetSupplierComponentsByPartNumber(RequestSupplierComponentsByPartNumber request);
    List<Supplier> GetAllSuppliers(RequestSuppliers request);
    List<Manufacturer> GetAllManufacturers(RequestManufacturers request);
    void SetMelnotroIdToAlnevioId(RequestSetMelnotroIdToAlnevioId request);
    void SetMelnotroVaultMappings(RequestSetMelnotroVaultMappings request);
    void ClearMelnotroIdToAlnevioId(RequestClearMelnotroIdToAlnevioId request);
    /// <summary>
    /// Skips the typed requests, because both the request and the response are strings, so the
    /// caller owns serialization and parsing.
    /// </summary>
    string ExecuteJsonRequestToAlnevio(string endPointName, string request);
	ResponseManufacturerComponentsForMelnotroEx GetManufacturerComponentsByDescriptiveSearchForMelnotroEx(RequestManufacturerComponentsForMelnotroEx request);
    List<MelnotroSupplierComponent> GetSupplierComponentsByManufacturerComponentIdsForMelnotro(RequestSupplierComponentsForMelnotro request);
    List<MelnotroManufacturerComponent> GetManufacturerComponentsByIdForMelnotroRequest(RequestComponentsByIdForMelnotro request);
    List<ComponentManufactureSupplierPair> GetSupplierComponentsByPartNumberForMelnotroRequest(RequestSupplierComponentsByPartNumberForMelnotro request);
    List<List<ComponentManufactureSupplierPair>> GetSupplierComponentsByMultiplePartNumbersForMelnotro(RequestMultipleSupplierComponentsByPartNumberForMelnotro request);
    void PaymentRenewalStatusRequest(PaymentRenewalStatusRequest request);
    List<MelnotroManufacturerComponent> GetManufacturerComponentsByPartNumberForMelnotro(RequestManufacturerComponentsByPartNumberForMelnotro request);
    ResponseManufacturerComponentsForMelnotroEx GetManufacturerComponentsByPartNumberForMelnotroEx(RequestManufacturerComponentsByPartNumberForMelnotroEx request);
    List<ComponentCategory> GetComponentCategories(RequestGetComponentCategories request);
    ResponseManufacturerComponentsByFacetedSearchForMelnotroEx GetManufacturerComponentsByFacetedSearchForMelnotroEx(RequestManufacturerComponentsByFacetedSearchForMelnotroEx request);
    void SendReport(ReportDataErrorRequest request);
    ResponseGetAttributeUnitForMelnotro GetAttributeUnitForMelnotroRequest(RequestGetAttributeUnitForMelnotro request);
}

/// <summary>
/// Create takes no arguments, so every client it makes can only be configured from state the
/// factory already holds.
/// </summary>
public interface IAlnevioClientFactory
{
    IAlnevioClient Create();
}

public interface IConnectionParametersProvider
{
	/// <summary>
	/// Callers can check this before reading Address and Credentials.
	/// </summary>
	bool IsAvailable { get; }
	Uri Address { get; }
    Credentials Credentials { get; }
	
	/// <summary>
	/// A plain EventHandler carries no new values, so handlers must read Address and Credentials
	/// again after it fires.
	/// </summary>
	event EventHandler Updated;
}

public interface ICredentialsProvider
{
	Credentials Get();
	/// <summary>
	/// Receives the Credentials object that failed, which lets the provider tell which stored value
	/// to drop.
	/// </summary>
	void ClearInvalidCredentials(Credentials invalidCredentials);
}

public interface ILog
{
	void Trace(string text);
	void Debug(string text);
	void Info(string text);
	void Error(string text);
	/// <summary>
	/// This overload keeps the exception next to the message instead of only its text.
	/// </summary>
	void Error(string text, Exception ex);
}

public interface IRequestLog
{
	/// <summary>
	/// Takes a structured RequestInfo rather than text, which keeps request records apart from ILog
	/// messages.
	/// </summary>
	void LogRequest(RequestInfo requestInfo);
}

#endregion
