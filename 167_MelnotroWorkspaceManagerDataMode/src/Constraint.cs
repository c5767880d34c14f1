

/*
 * Represents a constraint as a parameter: the inherited name holds the constraint kind and the
 * inherited value holds its data, so the two properties are views over the same storage. The
 * overrides give the base class a ConstraintAdapter and a fresh Constraint bound to a given
 * document.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    // A constraint kind reflects quantification and measurement schemes used when 
    // specifying a particular constraint.

    internal class Constraint : DataModel.Parameter
    {
        //Constructor
        public Constraint(Connective aDocument) : base(aDocument) { }
        public Constraint(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource) { }
        public Constraint(Connective aDocument, string aName) : base(aDocument, aName) { }
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ConstraintAdapter(this);
        }
        protected override DataModel.AbstractObject CreateThis(Connective aDocument)
        {
            return new Constraint(aDocument);
        }
        /// <summary>
        /// Reads and writes the inherited Name, so changing the kind renames the parameter.
        /// </summary>
        public string ConstraintKind 
        {
            get { return Name; }
            set { Name = value; } 
        }
        /// <summary>
        /// Shares storage with the inherited Value.
        /// </summary>
        public string ConstraintData 
        {
            get { return Value; }
            set { Value = value; } 
        }

        //Method
        public DataModel.Constraint Replicate()
        {
            // Clones into the current owner document; the cast requires Clone to return a
            // Constraint.
            return (DataModel.Constraint)Clone(OwnerDocument);
        }

    }
}
