/*
 * Error-body shapes with no JsonProperty attributes, so each lowercase property binds to the JSON
 * key of the same name; InventorySizeErrorInfo nests one Metadata holding a single error string.
 */
using System;

namespace SelsaRix.GarmeTia.Models
{
    public class Metadata
    {
        public string error { get; set; }
    }

    public class InventorySizeErrorInfo
    {
        public string errorId { get; set; }
        public string httpStatus { get; set; }
        public string errorCode { get; set; }
        public Metadata metadata { get; set; }
        public DateTime timestamp { get; set; }
        public string name { get; set; }
        public string message { get; set; }
    }
}
