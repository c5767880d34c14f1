/*
 * Steps of the LTSpice import wizard. Each member carries a Name attribute equal to its member
 * name. Unassigned is the zero value, so an unset step reads as Unassigned.
 */
using SDKImporter.Common;

namespace SDKImporter.LTSpice
{
    internal enum WizardStepEnum
    {
        [Name("Unassigned")]
        Unassigned,
        [Name("Intro")]
        Intro,
        [Name("DesignFiles")]
        DesignFiles,
        [Name("LibraryFiles")]
        LibraryFiles,
        [Name("LoadProgress")]
        LoadProgress,
        [Name("Log")]
        Log,
        [Name("Project")]
        Project,
        [Name("OptionsGeneral")]
        OptionsGeneral,
        [Name("OptionsSchematic")]
        OptionsSchematic,
        [Name("ImportProgress")]
        ImportProgress,
        [Name("Finish")]
        Finish,
    }
}
