/*
 * Record of one request: endpoint, request and response text, start time, total elapsed time and
 * handling thread id.
 */
using System;

namespace Melnotro.Alnevio
{
    public class RequestInfo
    {
        public string EndPoint { get; set; }
        public string Request { get; set; }
        public string Response { get; set; }
        public DateTime SrartDateTime { get; set; }
        public TimeSpan OverallElapsed { get; set; }
        public int ManagedThreadId { get; set; }
    }
}
