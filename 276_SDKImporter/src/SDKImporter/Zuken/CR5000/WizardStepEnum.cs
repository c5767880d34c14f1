/*
 * Lists the import wizard steps, each tagged with a Name attribute whose string matches its
 * identifier.
 */
using SDKImporter.Common;

namespace SDKImporter.Zuken.CR5000
{
    enum WizardStepEnum
    {
        [Name("Unassigned")]
        Unassigned = 0,
        [Name("Intro")]
        Intro,
        [Name("DesignFiles")]
        DesignFiles,
        [Name("LibraryFiles")]
        LibraryFiles,
        [Name("OptionsGeneral")]
        OptionsGeneral,
        [Name("OptionsSchematic")]
        OptionsSchematic,
        [Name("OptionsPCB")]
        OptionsPCB,
        [Name("Log")]
        Log,
        [Name("LoadProgress")]
        LoadProgress,
        [Name("Project")]
        Project,
        [Name("BoardLayerMap")]
        BoardLayerMap,
        [Name("FootprintLayerMap")]
        FootprintLayerMap,
        [Name("ImportProgress")]
        ImportProgress,
        /// <summary>
        /// Unassigned is 0, the default for an unset field, and the rest count up in written order,
        /// so Intro is 1 and Finish is 13.
        /// </summary>
        [Name("Finish")]
        Finish
    }
}
