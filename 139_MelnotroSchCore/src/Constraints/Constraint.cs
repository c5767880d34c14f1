/*
 * Holds a constraint's fields and converts them to and from the Dto.Constraint form, where the
 * attribute list travels as a single string joined with "|". CreateFromDto builds an empty
 * instance and fills it through ImportFromDto, CreateDtoInstance fills a new DTO through
 * ExportToDto, and Clone copies through the protected copy constructor. Clone and
 * CreateDtoInstance are virtual so derived types can return copies and DTOs of their own runtime
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Core.Constraints
{
    public class Constraint : IConstraint
    {
        public Guid ObjectId { get; set; }

        public int Kind { get; set; }

        public string Name { get; set; }

        public string Comment { get; set; }

        public string Description { get; set; }

        public string Scope1Expression { get; set; }

        public string Scope2Expression { get; set; }

        public List<string> Attributes { get; set; }

        public Constraint()
        {
            ObjectId = Guid.Empty;
            Name = string.Empty;
            Comment = string.Empty;
            Description = string.Empty;
            Scope1Expression = string.Empty;
            Scope2Expression = string.Empty;
            Attributes = new List<string>();
        }

        protected Constraint(Constraint constraint)
        {
            ObjectId = constraint.ObjectId;
            Kind = constraint.Kind;
            Name = constraint.Name;
            Comment = constraint.Comment;
            Description = constraint.Description;
            Scope1Expression = constraint.Scope1Expression;
            Scope2Expression = constraint.Scope2Expression;
            // A new list is made so the copy and the source can change their attributes
            // independently.
            Attributes = new List<string>(constraint.Attributes);
        }

        public static Constraint CreateFromDto(Dto.Constraint instance)
        {
            var constraint = new Constraint();
            constraint.ImportFromDto(instance);
            return constraint;
        }

        protected void ImportFromDto(Dto.Constraint instance)
        {
            // Guid.Parse throws when the DTO's Id is not a valid GUID string, so a bad DTO fails
            // here before any later field is read.
            ObjectId = Guid.Parse(instance.Id);
            Kind = instance.Kind;
            Name = instance.Name;
            Comment = instance.Comment;
            Description = instance.Description;
            Scope1Expression = instance.Scope1Expression;
            Scope2Expression = instance.Scope2Expression;
            // Empty pieces are dropped, so "a||b" gives [a, b] and an empty string gives an empty
            // list; an attribute that itself contains "|" comes back as two attributes after a
            // round trip.
            Attributes = instance.Attributes.Split(AttributesSeparator, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public virtual T Clone<T>() where T : Constraint
        {
            // The created object is exactly a Constraint, so `as T` yields null whenever T is a
            // derived type; derived classes override this to keep their own type.
            return new Constraint(this) as T;
        }

        public virtual T CreateDtoInstance<T>() where T : Dto.Constraint
        {
            var instance = new Dto.Constraint();
            ExportToDto(instance);
            // As with Clone, `as T` gives null for any T other than Dto.Constraint itself.
            return instance as T;
        }

        protected void ExportToDto(Dto.Constraint instance)
        {
            instance.Id = ObjectId.ToString();
            instance.Kind = Kind;
            instance.Name = Name;
            instance.Comment = Comment;
            instance.Description = Description;
            instance.Scope1Expression = Scope1Expression;
            instance.Scope2Expression = Scope2Expression;
            // An empty list exports as an empty string, which ImportFromDto turns back into an
            // empty list.
            instance.Attributes = string.Join(AttributesSeparatorString, Attributes);
        }

        private const string AttributesSeparatorString = "|";
        /// <summary>
        /// Derived from the string constant so splitting and joining always use the same character.
        /// </summary>
        private static readonly char[] AttributesSeparator = { AttributesSeparatorString[0] };
    }
}
