/*
 * Warning-level finding that a component's model has the same geometry as a model already in the
 * source library. It holds both models and tells the user which one imported components will link
 * to.
 */
using LibraryMigrator.Contracts.Violations;
using LibraryMigrator.Engine.ModelManager.Types;

namespace LibraryMigrator.Engine.Violations
{
    public class ViolationComponentHasDuplicatesByGeometryModels : ViolationComponentBase
    {
        #region properties

        protected override ViolationLevel DefaultLevel => ViolationLevel.Warning;

        public override ViolationKind Kind => ViolationKind.ComponentModelHasDuplicatesModelsByGeometry;

        public override string Description
        {
            get
            {
                // The first sentence uses the display names of both models. The link target is
                // given by the symbol model's OriginalName, which can differ from its Name.
                return $"'{originalModel.Name}' model has the same geometry as '{symbolModel.Name}' in your source library. " + 
                    $"Imported components will be linked to '{symbolModel.OriginalName}'";
            }
        }

        public override string ShortDescription => "Component has duplicates of geometry models";

        private readonly LibraryModel     symbolModel,
                                          originalModel;

        #endregion

        #region constructor

        public ViolationComponentHasDuplicatesByGeometryModels(LibraryModel      symbolModel,
                                                               LibraryModel      originalModel,
                                                               ServerComponent   component,
                                                               ViolationLevel?   level)
            : base(component, level)
        {
            this.symbolModel   = symbolModel;
            this.originalModel = originalModel;
        }

        #endregion
    }
}
