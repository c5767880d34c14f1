/*
 * Assigns each request a GUID correlation ID: the incoming X-Correlation-ID header if it parses as
 * a GUID, otherwise a new one. The ID goes into HttpContext.Items and
 * Trace.CorrelationManager.ActivityId before the next middleware runs, and a response-starting
 * callback echoes it back in the same header.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

namespace Melnotro.Rest.Http.CorrelationId;

internal sealed class CorrelationIdSupportMiddleware
{
	private const string CorrelationIdHeaderName = "X-Correlation-ID";

	private readonly RequestDelegate next;
	private readonly ILogger<CorrelationIdSupportMiddleware> logger;

	public CorrelationIdSupportMiddleware(
		RequestDelegate next,
		ILogger<CorrelationIdSupportMiddleware> logger)
	{
		this.next = next;
		this.logger = logger;
	}

	public async Task InvokeAsync(HttpContext context)
	{
		Guid activityId;

		// Correlation Id can either already be in the headers or we need make up one
		if (!context.Request.Headers.TryGetValue(CorrelationIdHeaderName, out StringValues correlationId))
		{
			activityId = Guid.NewGuid();
		}
		else if (!Guid.TryParse((string)correlationId, out activityId))
		{
			var incomingCorrelationId = correlationId;
			activityId = Guid.NewGuid();

			logger.LogWarning(
				"Incoming Correlation ID is not a GUID. The new correlation ID was generated. "
				+ $"Incoming Correlation ID = {incomingCorrelationId}; "
				+ $"Generated Correlation ID = {activityId}; "
				+ $"Request Method = {context.Request.Method}; "
				+ $"Request Path = {context.Request.Path}");
		}

		context.Items[CorrelationIdHeaderName] = activityId;
		Trace.CorrelationManager.ActivityId = activityId;

		// Headers can no longer change once the response starts, so the header is written in this
		// callback, which reads Items to echo whatever value is stored there at that time.
		context.Response.OnStarting(() =>
		{
			if (context.Items.TryGetValue(CorrelationIdHeaderName, out var storedCorrelationId))
			{
				var correlationIdString = storedCorrelationId?.ToString();
				if (!string.IsNullOrEmpty(correlationIdString))
				{
					// Set the correlation GUID on the response header
#pragma warning disable CA1864 // This will only be called per response, not per request
					context.Response.Headers[CorrelationIdHeaderName] = correlationIdString;
#pragma warning restore CA1864
				}
			}

			return Task.CompletedTask;
		});

		await next(context);
	}
}
