/*
 * Models a named configuration tied to an owning project, and builds its own adapter and fresh
 * instances for the shared object framework.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BaseConfiguration : Connective
    {
        public Connective OwnerProject { get; private set; }
        public string Name { get; set; }

        /// <summary>
        /// Takes the argument as the owner project and leaves the name empty; CreateThis relies on
        /// this overload.
        /// </summary>
        public BaseConfiguration(Connective aDocument)
            : this(aDocument, string.Empty)
        { }

        public BaseConfiguration(Connective aOwnerProject, string aName)
            : base((Connective)null)
        {
            OwnerProject = aOwnerProject;
            this.Name = aName;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new BaseConfigurationAdapter(this);
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new BaseConfiguration(aDocument);
        }

        public virtual string GetClassName()
        {
            return "TBaseConfiguration";
        }

        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);

            BaseConfiguration bc = aObject as BaseConfiguration;
            // Skips copying for sources of another type and for self-assignment, after base.Assign
            // has already run.
            if (bc != null && aObject != this)
            {
                Name = bc.Name;
                OwnerProject = bc.OwnerProject;
            }
        }
    }
}
