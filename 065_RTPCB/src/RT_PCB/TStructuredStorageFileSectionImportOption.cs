/*
 * A single import option, skipping models, at 0. First and Last both name it, so a range check
 * accepts only 0.
 */
namespace RT_PCB
{
    public enum TStructuredStorageFileSectionImportOption : byte
    {
        ioSkipModels,
    }

    public static class TStructuredStorageFileSectionImportOptionConsts
    {
        public const TStructuredStorageFileSectionImportOption First = TStructuredStorageFileSectionImportOption.ioSkipModels;
        public const TStructuredStorageFileSectionImportOption Last = TStructuredStorageFileSectionImportOption.ioSkipModels;
    }
}
