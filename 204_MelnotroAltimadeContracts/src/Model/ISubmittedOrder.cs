/*
 * Read-only record of one placed order; IRepository.LoadSubmittedOrdersInfo returns these in an
 * array and OpenOrderInfo takes one back.
 */
using Melnotro.Altimade.Contracts.Enums;
using System;

namespace Melnotro.Altimade.Contracts.Model
{
    public interface ISubmittedOrder
    {
        string BoardName { get; }
        ManufacturingStage Stage { get; }
        int BoardCount { get; }
        /// <summary>
        /// Price is decimal here, while quote prices in IRapidQuoteResponse are double.
        /// </summary>
        decimal Price { get; }
        DateTime ExpectedDate { get; }
        string OrderNumber { get; }
        string OrderedBy { get; }
        string CheckoutUrl { get; }
        DateTime OrderDate { get; }
    }
}
