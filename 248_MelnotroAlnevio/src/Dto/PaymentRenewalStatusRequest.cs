using System;
using Melnotro.Alnevio.Attributes;

namespace Melnotro.Alnevio.Dto
{
    [Route("/F6302919-1D7D-4703-B7E1-790A3E799724")]
    public class PaymentRenewalStatusRequest
    {
        public string TagofSubscrition { get; set; }// SubscriptionId of old subscriptions..I sent this to comparate on our end
        public string NewSubscriptionId { get; set; }// New SubscriptionId audit there in our system
        public string AccountId { get; set; } // Customer Id of melnotro
        /// <summary>
        /// Amount, Tax and Total are sent as given. Nothing here derives Total from the other two.
        /// </summary>
        public decimal Amount { get; set; }// Amount which is billed to customer
        public decimal Tax { get; set; }// Tax which is billed to customer
        public decimal Total { get; set; }// Total which is billed to customer
        /// <summary>
        /// Sent as a plain int, and no values are defined here.
        /// </summary>
        public int ActionStatus { get; set; } // Status of subscription which revived from melnotro
        public string ErrorMessage { get; set; } // Payment Renewal/Processing Failed message
        public string PaymentId { get; set; } // transaction Id for that user for particular subscription
        /// <summary>
        /// These dates are not nullable, so left unset they are sent as DateTime.MinValue.
        /// </summary>
        public DateTime NextRenewalDate { get; set; } // next billing date for that user for particular subscription
        public DateTime PaymentDate { get; set; }// paid date for that user for particular subscription
        public string Currency { get; set; }// currency value..which is listed there in melnotro account management system
    }
}
