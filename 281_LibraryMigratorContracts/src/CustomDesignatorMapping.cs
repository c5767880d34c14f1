/*
 * Pairs a component type with a designators string. Clone builds a new instance that holds the
 * same two strings, and since strings are immutable no deeper copy is needed.
 */
using System;
using LibraryMigrator.Contracts.Interfaces;

namespace LibraryMigrator.Contracts
{
    public class CustomDesignatorMapping : ICloneable
    {
        public string ComponentType { get; set; }

        public string Designators { get; set; }

        public object Clone()
        {
            return new CustomDesignatorMapping()
            {
                ComponentType = ComponentType,
                Designators = Designators,
            };
        }
    }
}
