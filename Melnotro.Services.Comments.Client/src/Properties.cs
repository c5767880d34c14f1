/*
 * Defines the typed properties of an annotation. The subclasses of AnnotationProperty differ in
 * the type of their Value, and the select-like ones also list their offered Options.
 * JsonInheritanceConverter tags each property with its class name as "kind" and uses that name to
 * choose the subclass on reading, so the class names here are part of the JSON format.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>A property of an annotation, or its definition; sent with its kind.</summary>
    [JsonConverter(typeof(JsonInheritanceConverter))]
    public abstract class AnnotationProperty
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so null means the flag was absent, which is distinct from false.
        /// </summary>
        public bool? Required { get; set; }
    }

    public class TextAnnotationProperty : AnnotationProperty
    {
        public string Value { get; set; }
    }

    public class UserAnnotationProperty : AnnotationProperty
    {
        public User Value { get; set; }
    }

    public class DocumentAnnotationProperty : AnnotationProperty
    {
        public Document Value { get; set; }
    }

    public class StatusAnnotationProperty : AnnotationProperty
    {
        public Status Value { get; set; }
        /// <summary>
        /// Options lists the statuses on offer, while Value is a whole Status object rather than an
        /// index into Options.
        /// </summary>
        public ICollection<Status> Options { get; set; }
    }

    public class SelectAnnotationProperty : AnnotationProperty
    {
        public SelectValue Value { get; set; }
        public ICollection<SelectOption> Options { get; set; }
    }

    public class MultiselectAnnotationProperty : AnnotationProperty
    {
        /// <summary>
        /// Has the same shape as CheckboxAnnotationProperty, so in JSON the two differ only by
        /// their kind.
        /// </summary>
        public ICollection<SelectValue> Value { get; set; }
        public ICollection<SelectOption> Options { get; set; }
    }

    public class CheckboxAnnotationProperty : AnnotationProperty
    {
        public ICollection<SelectValue> Value { get; set; }
        public ICollection<SelectOption> Options { get; set; }
    }

    public class NumberAnnotationProperty : AnnotationProperty
    {
        /// <summary>
        /// Null when no number is set, which keeps it distinct from zero.
        /// </summary>
        public double? Value { get; set; }
    }

    public class DateTimeAnnotationProperty : AnnotationProperty
    {
        public DateTime? Value { get; set; }
    }

    public class IssueLinkAnnotationProperty : AnnotationProperty
    {
        public IssueLink Value { get; set; }
    }

    /// <summary>A tracker's status and its category.</summary>
    public class Status
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public IssueStatusCategory Category { get; set; }
    }

    public class IssueStatusCategory
    {
        public long? Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// SelectOption describes a choice offered in Options, while SelectValue is what a property
    /// holds. They are separate classes, and only SelectOption has a Name.
    /// </summary>
    public class SelectOption
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string IconUrl { get; set; }
    }

    public class SelectValue
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string IconUrl { get; set; }
    }

    public class IssueLink
    {
        public string Id { get; set; }
        public string Key { get; set; }
    }
}
