/*
 * Holds one group of constraints tied to a target and a source object, keeping each constraint as
 * an entry of the inherited Parameters list. ImportContentsFromParameterList fills that list, and
 * GetState_AsString writes it out as text after the target and source fields. Assign and Replicate
 * carry the target, source, bus and Original fields across copies. ReportConflictingConstraints
 * walks the same list and raises a violation for neighbouring entries whose kinds match but whose
 * data differ.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Dxp.Classes;
using WmCore = Melnotro.WorkspaceManager.Core;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ConstraintGroup : Connective
    {
        /*------------------------------------------------------------
         CONSTRUCTORS
        ------------------------------------------------------------*/
        public ConstraintGroup(Connective aDocument) : base(aDocument)
        {
            // A new group starts with no target or source, abstract-object kinds and BusIndex -1;
            // Original points at itself, so a group built here counts as its own original until
            // Assign copies another group's Original over it.
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdConstraintGroup;
            this.TargetKind = RT_Workspace.TWorkspaceObjectId.eIdAbstractObject;
            this.TargetId = string.Empty;
            this.SourceKind = RT_Workspace.TWorkspaceObjectId.eIdAbstractObject;
            this.SourceId = string.Empty;
            this.Original = this;
            this.BusIndex = -1;
            this.BusPrefix = string.Empty;
        }
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ConstraintGroupAdapter(this);
        }
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ConstraintGroup(aDocument);
        }
        /*------------------------------------------------------------
         ACCESS METHODS
        ------------------------------------------------------------*/
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public RT_Workspace.TWorkspaceObjectId TargetKind { get; set; }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public string TargetId { get; set; }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public RT_Workspace.TWorkspaceObjectId SourceKind { get; set; }

        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public string SourceId { get; set; }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public ConstraintGroup Original { get; set; }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public int BusIndex { get; set; }
        //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
        public string BusPrefix { get; set; }
        /*------------------------------------------------------------
         PUBLIC METHODS
        ------------------------------------------------------------*/
        public string GetState_AsString()
        {
            //--Rebuild the constraint group as a string using the constraint group parameters--//
            //--Build the parameter list holding the standard constraint attributes--//
            ParameterList standardConstraintAttributes = new DXP.ParameterList();
            standardConstraintAttributes.AddParameter("Record", "Constraint");
            standardConstraintAttributes.AddParameter("TargetKind", this.TargetKindString());
            standardConstraintAttributes.AddParameter("TargetId", this.TargetId);
            standardConstraintAttributes.AddParameter("SourceKind", this.SourceKindString());
            standardConstraintAttributes.AddParameter("SourceId", this.SourceId);
            //--Build the parameter list holding the constraint rule clause--//
            for (int i = 0, iEnd = this.Parameters.Count; i < iEnd; i++)
            {
                // Entries are appended in list order, each as its Name and Value, after the record
                // tag and the four target and source attributes.
                Parameter NextParameter = (Parameter)this.Parameters[i];
                standardConstraintAttributes.AddParameter(NextParameter.Name, NextParameter.Value);
            }
            return standardConstraintAttributes.ToString();
        }
        public string TargetKindString()
        {
            // The enum's integer value indexes StringsForObjects directly, so a kind whose value
            // lies outside that array throws IndexOutOfRangeException; SourceKindString below
            // works the same way for SourceKind.
            return WmCore.WMBasicTypes.StringsForObjects[(int)this.TargetKind];
        }
        public string SourceKindString()
        {
            return WmCore.WMBasicTypes.StringsForObjects[(int)this.SourceKind];
        }
        public ConstraintGroup Replicate()
        {
            return (ConstraintGroup)this.Clone(this.OwnerDocument);
        }
        public void ReportConflictingConstraints(Connective aConfiguration)
        {
            // Only neighbouring entries are compared: with 3 constraints the pairs are (0,1) and
            // (1,2), so two same-kind entries separated by another kind are never paired; with 0
            // or 1 entries iEnd is -2 or -1 and the loop does not run.
            for (int i = 0, iEnd = this.Parameters.Count - 2; i <= iEnd; i++)
            {
                Constraint constraint1 = (Constraint)this.Parameters[i];
                Constraint constraint2 = (Constraint)this.Parameters[i + 1];
                // A conflict is a pair whose ConstraintKind texts match under StringUtils.SameText
                // while their ConstraintData texts do not; a pair with a null entry is skipped.
                if (constraint1 != null && constraint2 != null && StringUtils.SameText(constraint1.ConstraintKind, constraint2.ConstraintKind) && !StringUtils.SameText(constraint1.ConstraintData, constraint2.ConstraintData))
                {
                    CreateViolations.CreateViolation_ConflictingConstraints(this.OwnerDocument, this, constraint1, constraint2, aConfiguration);
                }
            }
        }
        public void ImportContentsFromParameterList(ConnectiveList parameterList)
        {
            // Items that are not Parameter are skipped; each Parameter is copied into a new
            // Constraint owned by the parameter's own document and appended, and existing entries
            // are kept, so importing the same list twice adds each constraint twice.
            parameterList.ForEach((item) =>
            {
                if (item is not Parameter parameter)
                {
                    return;
                }
                
                var newConstraint = new Constraint(parameter.OwnerDocument);
                newConstraint.Assign(parameter);
                this.Parameters.Add(newConstraint);
            });
        }

        /*------------------------------------------------------------
         OVERRIDE METHODS
        ------------------------------------------------------------*/
        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);
            // The base part is copied first for any object; the group fields are copied only from
            // another ConstraintGroup, and the reference check skips copying a group onto itself.
            if (aObject is ConstraintGroup && !ReferenceEquals(aObject, this))
            {
                ConstraintGroup constraintGroup = (ConstraintGroup)aObject;
                this.TargetKind = constraintGroup.TargetKind;
                this.TargetId = constraintGroup.TargetId;
                this.SourceKind = constraintGroup.SourceKind;
                this.SourceId = constraintGroup.SourceId;
                // Original is taken from the source rather than pointed at it: if fresh group A is
                // assigned to B and B to C, both B and C have Original A.
                this.Original = constraintGroup.Original;
                this.BusIndex = constraintGroup.BusIndex;
                this.BusPrefix = constraintGroup.BusPrefix;
            }
        }
        public override string GetState_ShortDescriptorString()
        {
            return ($"TargetID={this.TargetId}");
        }
        public override string GetState_TreeDescriptorString()
        {
            return ($"{this.TargetKindString()} {this.TargetId}");
        }
        /*------------------------------------------------------------
         WRAPPED METHODS
        ------------------------------------------------------------*/
        public int ConstraintCount()
        {
            return Parameters.Count;
        }
        public Constraint Constraints(int index)
        {
            // The index goes straight to Parameters, so it must lie between 0 and
            // ConstraintCount() minus one.
            return (Constraint)Parameters[index];
        }
    }
}
