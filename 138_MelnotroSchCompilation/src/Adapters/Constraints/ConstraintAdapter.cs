/*
 * Wraps one constraint of a constraint object as an ISchConstraint and caches its kind, name,
 * comment, description, two scope expressions and attribute list in fields. An adapter is built
 * from a stored IConstraint or from a RuleAdapter, and ToRuleAdapter converts back. In the rule
 * form the attributes travel as a single '|'-joined string. Each setter first sends its change to
 * the IConstraintsDataEditor, addressed by owner id and constraint id, and updates the cached
 * field only when the editor reports success. The Equals overloads let callers match an adapter
 * against raw constraint data without building a second adapter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.DataModel.RT_SchConstraintsManager;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintAdapter : ISchConstraint
    {
        /// <summary>
        /// Identity of this constraint in the constraints data; together with ownerObjectId it
        /// addresses every editor call the setters make.
        /// </summary>
        private readonly Guid objectId;
        /// <summary>
        /// Id of the constraint object that holds this constraint, passed as the first argument to
        /// each editor call.
        /// </summary>
        private readonly Guid ownerObjectId;
        private readonly DocumentFlattenedAdapter ownerDocumentAdapter;
        private readonly IConstraintsDataEditor constraintsDataEditor;

        private int kind;
        private string name;
        private string comment;
        private string description;
        private string scope1Expression;
        private string scope2Expression;
        /// <summary>
        /// Attribute strings in stored order; GetAttribute and RemoveAttribute index into this
        /// list, and GetAttributesString joins it with '|'.
        /// </summary>
        private List<string> attributes;

        /// <summary>
        /// Marker flag for other code; nothing in this class sets it or acts on it.
        /// </summary>
        public bool ShouldBeRemoved { get; set; }

        /// <summary>
        /// Protected, so instances come from the static factories; the attributes list reference is
        /// stored without copying, so AddAttribute and RemoveAttribute later mutate that same list
        /// object.
        /// </summary>
        protected ConstraintAdapter(Guid objectId, Guid ownerObjectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, int kind, string name, string description, string scope1Expression, string scope2Expression, string comment, List<string> attributes)
        {
            this.objectId = objectId;
            this.ownerObjectId = ownerObjectId;
            this.ownerDocumentAdapter = ownerDocumentAdapter;
            this.constraintsDataEditor = constraintsDataEditor;
            this.kind = kind;
            this.name = name;
            this.comment = comment;
            this.description = description;
            this.scope1Expression = scope1Expression;
            this.scope2Expression = scope2Expression;
            this.attributes = attributes;
        }

        /// <summary>
        /// Takes the owner id, owning document adapter and data editor from the owning object
        /// adapter; the overload below lets callers pass them directly.
        /// </summary>
        public static ConstraintAdapter FromConstraint(IConstraint constraint, ConstraintObjectAdapter ownerAdapter)
        {
            return new ConstraintAdapter(constraint.ObjectId, ownerAdapter.ObjectId, ownerAdapter.OwnerDocumentAdapter, ownerAdapter.ConstraintsDataEditor, constraint.Kind, constraint.Name, constraint.Description, constraint.Scope1Expression, constraint.Scope2Expression, constraint.Comment, constraint.Attributes);
        }

        public static ConstraintAdapter FromConstraint(IConstraint constraint, Guid ownerObjectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor)
        {
            return new ConstraintAdapter(constraint.ObjectId, ownerObjectId, ownerDocumentAdapter, constraintsDataEditor, constraint.Kind, constraint.Name, constraint.Description, constraint.Scope1Expression, constraint.Scope2Expression, constraint.Comment, constraint.Attributes);
        }

        /// <summary>
        /// Gets a newly generated Guid rather than any id from the rule, and splits the rule's
        /// '|'-joined attribute string back into a list, so "A|B" becomes ["A","B"].
        /// </summary>
        public static ConstraintAdapter FromRuleAdapter(RuleAdapter ruleAdapter, ConstraintObjectAdapter ownerAdapter)
        {
            return new ConstraintAdapter(Guid.NewGuid(), ownerAdapter.ObjectId, ownerAdapter.OwnerDocumentAdapter, ownerAdapter.ConstraintsDataEditor, ruleAdapter.DM_RuleKind(), ruleAdapter.DM_RuleName(), ruleAdapter.DM_Description(), ruleAdapter.DM_Scope1Expression(), ruleAdapter.DM_Scope2Expression(), ruleAdapter.DM_Comment(), ruleAdapter.DM_Attributes().Split('|').ToList());
        }

        /// <summary>
        /// Inverse of FromRuleAdapter: the stored kind is cast to the rule-kind enum, attributes
        /// are joined with '|', and the constraint id is passed as a string, while the rule adapter
        /// itself gets a new Layer3Id.
        /// </summary>
        public RuleAdapter ToRuleAdapter()
        {
            return new RuleAdapter(Layer3Id.Create(), (RT_PCB.TRuleKind)kind, scope1Expression, scope2Expression, string.Join("|", attributes), description, name, comment, objectId.ToString(), ownerDocumentAdapter, ListUtils.EmptyStringList);
        }

        public Guid GetObjectId()
        {
            return objectId;
        }

        public string GetUniqueId()
        {
            return objectId.ToString();
        }

        public int GetKind()
        {
            return kind;
        }

        public string GetName()
        {
            return name;
        }

        public string GetComment()
        {
            return comment;
        }

        public string GetDescription()
        {
            return description;
        }

        public string GetScope1Expression()
        {
            return scope1Expression;
        }

        public string GetScope2Expression()
        {
            return scope2Expression;
        }

        /// <summary>
        /// Index must lie within 0..GetAttributeCount()-1; List indexing throws otherwise.
        /// </summary>
        public string GetAttribute(int index)
        {
            return attributes[index];
        }

        public int GetAttributeCount()
        {
            return attributes.Count;
        }

        public string GetAttributesString()
        {
            return string.Join("|", attributes);
        }

        /// <summary>
        /// Overwrites the cached fields directly without going through the editor, so it only
        /// refreshes this adapter's view and records nothing in the constraints data; ids and owner
        /// stay unchanged.
        /// </summary>
        public void CopyFromConstraint(IConstraint constraint)
        {
            kind = constraint.Kind;
            name = constraint.Name;
            comment = constraint.Comment;
            description = constraint.Description;
            scope1Expression = constraint.Scope1Expression;
            scope2Expression = constraint.Scope2Expression;
            attributes = constraint.Attributes;
        }

        /// <summary>
        /// Splits the attribute string on '|' before the editor call, so the editor and the cache
        /// receive the same list instance; "Width=5|DOC1" becomes two attributes. If the editor
        /// rejects the change, all seven cached values stay as they were.
        /// </summary>
        public bool SetData(int newKind, string newName, string newDescription, string newScope1Expression, 
            string newScope2Expression, string newComment, string newAttributesString)
        {
            List<string> newAttributes = newAttributesString.Split('|').ToList();
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintData(ownerObjectId, objectId, newKind, 
                newName, newDescription, newScope1Expression, newScope2Expression, newComment, newAttributes),
                () => SetConstraintData(newKind, newName, newDescription, newScope1Expression, newScope2Expression, 
                    newComment, newAttributes));
        }

        public bool SetKind(int newKind)
        {
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintKind(ownerObjectId, objectId, newKind),
                () => kind = newKind);
        }

        public bool SetName(string newName)
        {
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintName(ownerObjectId, objectId, newName),
                () => name = newName);
        }

        public bool SetDescription(string newDescription)
        {
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintDescription(ownerObjectId, objectId, newDescription),
                () => description = newDescription);
        }

        public bool SetScope1Expression(string newScope1Expression)
        {
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintScope1Expression(ownerObjectId, objectId, newScope1Expression),
                () => scope1Expression = newScope1Expression);
        }

        public bool SetScope2Expression(string newScope2Expression)
        {
            return UpdateConstraint(() => constraintsDataEditor.SetConstraintScope2Expression(ownerObjectId, objectId, newScope2Expression),
                () => scope2Expression = newScope2Expression);
        }

        /// <summary>
        /// On success the attribute is appended to the end of the cached list, so its index equals
        /// the previous GetAttributeCount().
        /// </summary>
        public bool AddAttribute(string attribute)
        {
            return UpdateConstraint(() => constraintsDataEditor.AddConstraintAttribute(ownerObjectId, objectId, attribute),
                () => attributes.Add(attribute));
        }

        /// <summary>
        /// The same index goes to the editor and to List.RemoveAt, which relies on both holding
        /// attributes in the same order; later attributes shift down by one.
        /// </summary>
        public bool RemoveAttribute(int index)
        {
            return UpdateConstraint(() => constraintsDataEditor.RemoveConstraintAttribute(ownerObjectId, objectId, index),
                () => attributes.RemoveAt(index));
        }

        /// <summary>
        /// Replaces the whole attribute list with the split string, so "A|B|C" yields three
        /// entries; one parsed list is shared by both updates.
        /// </summary>
        public bool SetAttributesFromString(string newAttributesString)
        {
            List<string> newAttributes = newAttributesString.Split('|').ToList();
            return UpdateConstraint(() => constraintsDataEditor.UpdateConstraintAttributes(ownerObjectId, objectId, newAttributes),
                () => attributes = newAttributes);
        }

        /// <summary>
        /// Matches only when the ids are equal and every data field matches under the rules of the
        /// overload below.
        /// </summary>
        public bool Equals(Guid objectIdForComp, int kindForComp, string nameForComp, string descriptionForComp, 
            string scope1ExpressionForComp, string scope2ExpressionForComp, string commentForComp, List<string> attributesForComp)
        {
            return objectId == objectIdForComp &&
                Equals(kindForComp, nameForComp, descriptionForComp, scope1ExpressionForComp, scope2ExpressionForComp, commentForComp, attributesForComp);
        }

        /// <summary>
        /// Kind must match exactly, while name, comment, description and both scope expressions
        /// compare ordinally ignoring case, so "Clearance" equals "CLEARANCE"; attributes go
        /// through AttributesEquals.
        /// </summary>
        public bool Equals(int kindForComp, string nameForComp, string descriptionForComp, string scope1ExpressionForComp, string scope2ExpressionForComp, string commentForComp, List<string> attributesForComp)
        {
            return kind == kindForComp && name.Equals(nameForComp, StringComparison.OrdinalIgnoreCase) && comment.Equals(commentForComp, StringComparison.OrdinalIgnoreCase) &&
                description.Equals(descriptionForComp, StringComparison.OrdinalIgnoreCase) && scope1Expression.Equals(scope1ExpressionForComp, StringComparison.OrdinalIgnoreCase) &&
                scope2Expression.Equals(scope2ExpressionForComp, StringComparison.OrdinalIgnoreCase) && AttributesEquals(attributes, attributesForComp);
        }

        /// <summary>
        /// Drops from both lists every attribute starting with "DOC" ignoring case, then compares
        /// the rest with SequenceEqualIgnoreOrder and a case-insensitive ordinal comparer;
        /// ["DOC_A","W=1"] against ["w=1"] compares ["W=1"] with ["w=1"]. Reassigning the
        /// parameters leaves the callers' lists untouched.
        /// </summary>
        private bool AttributesEquals(List<string> attributesA, List<string> attributesB)
        {
            attributesA = attributesA.Where(a => !a.StartsWithIgnoreCase("DOC")).ToList();
            attributesB = attributesB.Where(b => !b.StartsWithIgnoreCase("DOC")).ToList();
            return attributesA.SequenceEqualIgnoreOrder(attributesB, StringComparer.OrdinalIgnoreCase);
        }

        protected DocumentFlattenedAdapter GetOwnerDocumentAdapter()
        {
            return ownerDocumentAdapter;
        }

        /// <summary>
        /// Two-phase update shared by every setter: the editor change runs first and the local
        /// change only if it returned true, so a rejected edit leaves the cache as it was. Returns
        /// the editor's result.
        /// </summary>
        private bool UpdateConstraint(Func<bool> externalUpdate, Action internalUpdate)
        {
            if (externalUpdate())
            {
                internalUpdate();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Local half of SetData; runs only after the editor accepted the same values.
        /// </summary>
        private void SetConstraintData(int newKind, string newName, string newDescription, string newScope1Expression, string newScope2Expression, string newComment, List<string> newAttributes)
        {
            kind = newKind;
            name = newName;
            comment = newComment;
            description = newDescription;
            scope1Expression = newScope1Expression;
            scope2Expression = newScope2Expression;
            attributes = newAttributes;
        }
    }
}
