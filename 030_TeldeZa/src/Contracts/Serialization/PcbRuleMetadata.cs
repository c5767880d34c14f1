/*
 * Serialized rule description: comment, two scope expressions, priority and enabled flag.
 */
using System;

namespace TeldeZa.Contracts.Serialization
{
    public class PcbRuleMetadata
    {
        public string Comment { get; set; }
        public string Scope1Expression { get; set; }
        public string Scope2Expression { get; set; }
        public uint Priority { get; set; }
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Text fields are written only when non-empty; Priority and IsEnabled have no such method
        /// and always appear, even when 0 or false.
        /// </summary>
        public bool ShouldSerializeComment()
        {
            return !string.IsNullOrEmpty(Comment);
        }

        public bool ShouldSerializeScope1Expression()
        {
            return !string.IsNullOrEmpty(Scope1Expression);
        }

        public bool ShouldSerializeScope2Expression()
        {
            return !string.IsNullOrEmpty(Scope2Expression);
        }
    }
}
