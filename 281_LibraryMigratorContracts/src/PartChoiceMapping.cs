using System;

namespace LibraryMigrator.Contracts
{
    /// <summary>
    /// The two flags can only be set through the constructor, and Clone carries them over.
    /// </summary>
    public class PartChoiceMapping : ICloneable
    {
        public bool IsSupplierData { get; }

        public bool IsCustom { get; }

        /// <summary>
        /// Gets or sets SchComponent parameter name which contains Component Name 
        /// </summary>
        public string NameFieldName { get; set; }

        /// <summary>
        /// Gets or sets SchComponent parameter name which contains Manufacturer Part Number 
        /// </summary>
        public string PartNumberFieldName { get; set; }

        /// <summary>
        /// Field names are stored as given, with no null or empty check.
        /// </summary>
        public PartChoiceMapping(bool isSupplierData, bool isCustom, string nameFieldName, string partNumberFieldName)
        {
            IsSupplierData = isSupplierData;
            IsCustom = isCustom;
            NameFieldName = nameFieldName;
            PartNumberFieldName = partNumberFieldName;
        }

        public object Clone()
        {
            return new PartChoiceMapping(IsSupplierData, IsCustom, NameFieldName, PartNumberFieldName);
        }
    }


}
