/*
 * Holds one row that maps a component type to a designators string, with value equality on both
 * strings.
 */
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts.Interfaces.Models;
using System;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources.LibrarySplittingDialog
{
	public class DesignatorMappingViewModel : NotifyPropertyChangedBase, IEquatable<DesignatorMappingViewModel>
    {
        public event EventHandler ComponentTypeChanged;

        private string componentType;
        public string ComponentType 
        { 
            get => componentType; 
            set
            {
                Set(ref componentType, value);
                // The event fires on every assignment, even an unchanged value, because Set's
                // result is ignored.
                ComponentTypeChanged?.Invoke(this, EventArgs.Empty);
            } 
        }
        
        public string Designators { get; set; }

        public bool Equals(DesignatorMappingViewModel other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Compares the backing field and Designators with ordinal string equality; two nulls
            // are equal.
            return this.componentType == other.componentType && this.Designators == other.Designators;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != this.GetType())
                return false;

            return this.Equals((DesignatorMappingViewModel)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines both hashes with the multiplier 397, and a null hashes to 0. Inside
                // unchecked, overflow wraps instead of throwing. The hash changes whenever either
                // property changes.
                return ((this.componentType != null ? this.componentType.GetHashCode() : 0) * 397) ^ (this.Designators != null ? this.Designators.GetHashCode() : 0);
            }
        }
    }
}
