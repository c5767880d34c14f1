/*
 * Lists the wizard steps, each tagged with a Name built by nameof from the member itself, so
 * renaming a member changes its Name text as well. Unassigned is the zero default.
 */
using SDKImporter.Common;

namespace SDKImporter.KiCad;

internal enum WizardStepEnum
{
    [Name(nameof(Unassigned))]
    Unassigned,
    [Name(nameof(Intro))]
    Intro,
    [Name(nameof(DesignFiles))]
    DesignFiles,
    [Name(nameof(LibraryFiles))]
    LibraryFiles,
    [Name(nameof(OptionsGeneral))]
    OptionsGeneral,
    [Name(nameof(LoadProgress))]
    LoadProgress,
    [Name(nameof(Log))]
    Log,
    [Name(nameof(Project))]
    Project,
    [Name(nameof(OptionsSchematic))]
    OptionsSchematic,
    [Name(nameof(OptionsPCB))]
    OptionsPCB,
    [Name(nameof(BoardLayerMap))]
    BoardLayerMap,
    [Name(nameof(ImportProgress))]
    ImportProgress,
    [Name(nameof(Finish))]
    Finish
}
