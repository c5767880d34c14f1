namespace Melnotro.Sch.DataModel.EngineObjects
{
    using Melnotro.Sch.DataModel.Objects;
    using Rt_Schematic;

    /// <summary>
    /// Defines the <see cref="SchTaskHolder" />
    /// </summary>
    public class SchTaskHolder : SchGraphicalObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SchTaskHolder"/> class.
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTaskHolder"/></param>
        protected SchTaskHolder(SchDataTaskHolder dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// The Create
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="SchDataTaskHolder"/></param>
        /// <returns>The <see cref="SchTaskHolder"/></returns>
        public static SchTaskHolder Create(SchDataTaskHolder dataObject)
        {
            // Init must run after construction because it applies defaults through virtual
            // members.
            var taskHolder = new SchTaskHolder(dataObject);
            taskHolder.Init();

            return taskHolder;
        }

        /// <summary>
        /// The CreateInstance
        /// </summary>
        /// <param name="dataObject">The dataObject <see cref="object"/></param>
        /// <returns>The <see cref="SchBasicContainer"/></returns>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataTaskHolder);
        }

        /// <summary>
        /// The Init
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // The defaults depend on whether the object was created from an existing data object.
            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        /// <inheritdoc/>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eTaskHolder;
        }
    }
}
