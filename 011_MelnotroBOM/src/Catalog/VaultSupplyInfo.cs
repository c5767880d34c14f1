/*
 * Holds a catalog item's vault identity, the vault, item and revision GUIDs, along with revision
 * and lifecycle data, and writes them out as named parameters. ImportFrom copies only the three
 * GUIDs; revision fields, parameter lists and HasRevisionData are set through the public setters.
 * Both ExportTo overloads go through one ExportParameters method, so they write the same names and
 * values. Equality and hashing use only the three GUIDs, and the info counts as linked only when
 * all three are non-blank.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Options;
using Melnotro.BOM.Repository;
using Melnotro.BOM.Schema;

namespace Melnotro.BOM.Catalog
{
    public sealed class VaultSupplyInfo : BomSupplyInfo, IBomVaultSupplyInfo, IEquatable<IBomVaultSupplyInfo>
    {
        /// <summary>
        /// These values are what ExportParameters writes as "Revision Status". The Deleted value is
        /// also written as "Revision State" for inactive items.
        /// </summary>
        public const string RevisionStatusUpToDateValue = "Up to date";
        public const string RevisionStatusOutOfDateValue = "Out of date";
        public const string RevisionStatusDeletedValue = "Deleted";

        private const bool UseItemParametersDefault = true;
        private const bool UseRevisionParametersDefault = false;

        /// <summary>
        /// The single-argument constructor keeps these defaults, so item parameters are exported
        /// and revision parameters are not.
        /// </summary>
        private readonly bool useItemParameters = UseItemParametersDefault;
        private readonly bool useRevisionParameters;

        #region Component parameter values

        internal const string UnknownServerValue = "Unknown server";

        #endregion

        public IParameterList ItemParameters { get; set; } = new ParameterList();

        public IParameterList RevisionParameters { get; set; } = new ParameterList();

        public bool IsActive { get; set; } = true;

        public VaultSupplyInfo(IBomCatalogItem catalogItem)
            : base(catalogItem)
        {
        }

        public VaultSupplyInfo(IBomCatalogItem catalogItem, IBomPartChoiceCollection partChoices, 
            bool useItemParameters = UseItemParametersDefault, 
            bool useRevisionParameters = UseRevisionParametersDefault)
            : base(catalogItem, partChoices)
        {
            this.useItemParameters = useItemParameters;
            this.useRevisionParameters = useRevisionParameters;
        }

        public string VaultGuid { get; set; }

        public string VaultName { get; set; }

        public string ItemGuid { get; set; }

        public string ItemHrid { get; set; }

        public string RevisionGuid { get; set; }

        public string RevisionId { get; set; }

        public string RevisionHrid { get; set; }

        public string RevisionDescription { get; set; }

        public string RevisionComment { get; set; }

        public string RevisionNote { get; set; }

        public bool IsRevisionUpToDate { get; set; }

        public string ComponentType { get; set; }

        public string Folder { get; set; }

        public string LifeCycleStateGuid { get; set; }

        public string LifeCycleStateHrid { get; set; }

        public string LifeCycleStateColor { get; set; }

        public bool IsInitialLifeCycleState { get; set; }

        public bool IsApplicableLifeCycleState { get; set; }

        // If LinkedToVault is set to true after the component is created,
        // this attribute determines whether revision data has already been imported into the component or not
        public bool HasRevisionData { get; set; }

        public bool Equals(IBomVaultSupplyInfo other)
            => string.Equals(VaultGuid, other?.VaultGuid) &&
               string.Equals(ItemGuid, other?.ItemGuid) &&
               string.Equals(RevisionGuid, other?.RevisionGuid);

        public override bool Equals(object other) => (other is IBomVaultSupplyInfo && Equals((IBomVaultSupplyInfo)other));

        /// <summary>
        /// XORs the three GUID hashes. A null GUID makes the whole lifted expression null, which
        /// yields 0, and swapping values between fields gives the same hash.
        /// </summary>
        public override int GetHashCode() => (VaultGuid?.GetHashCode() ^ ItemGuid?.GetHashCode() ^ RevisionGuid?.GetHashCode()).GetValueOrDefault();

        public override bool LinkedToVault =>
            !string.IsNullOrWhiteSpace(VaultGuid) &&
            !string.IsNullOrWhiteSpace(ItemGuid) &&
            !string.IsNullOrWhiteSpace(RevisionGuid);

        private void ExportParameters(Action<string, string> setParameter)
        {
            // The GUIDs are written only when all three are present, never partially.
            if (LinkedToVault)
            {
                setParameter("VaultGUID", VaultGuid);
                setParameter("ItemGUID", ItemGuid);
                setParameter("RevisionGUID", RevisionGuid);
            }

            // Without revision data, only the GUIDs and possibly the unknown-server state below
            // are written.
            if (HasRevisionData)
            {
                if (useItemParameters)
                {
                    // Item and revision parameters are written before the fixed names, so the
                    // fixed-name calls come later for any name they share.
                    foreach (var item in ItemParameters)
                    {
                        setParameter(item.Key, item.Value);
                    }
                }

                if (useRevisionParameters)
                {
                    foreach (var item in RevisionParameters)
                    {
                        setParameter(item.Key, item.Value);
                    }
                }

                setParameter("Description", RevisionDescription);
                setParameter("Comment", RevisionComment);
                setParameter("Revision", RevisionId);
                setParameter("LibRef", RevisionHrid);
                // The revision HRID is written under three names: "LibRef", "DesignItemId" and
                // "Revision ID".
                setParameter("DesignItemId", RevisionHrid);
                setParameter("Item ID", ItemHrid);
                setParameter("Revision ID", RevisionHrid);
                setParameter("Revision Note", RevisionNote);

                if (IsActive)
                {
                    // Revision state is written for active items only when the repository allows
                    // component lifecycles. Revision status is written either way.
                    if (CatalogItem.Catalog.Repository.IsComponentsLifecycleAllowed)
                    {
                        setParameter("Revision State", LifeCycleStateHrid);
                    }
                    setParameter("Revision Status", RevisionUpToDateValue(IsRevisionUpToDate));
                }
                else
                {
                    // An inactive item gets Deleted for both state and status, regardless of the
                    // lifecycle setting.
                    setParameter("Revision State", RevisionStatusDeletedValue);
                    setParameter("Revision Status", RevisionStatusDeletedValue);
                }
                // Applicability is written for both active and inactive items.
                setParameter("Revision Applicability", RevisionApplicabilityValue(IsApplicableLifeCycleState));
                
                setParameter("ComponentType", ComponentType);
                setParameter("Folder", Folder);
            }
            else if (CatalogItem.Catalog.Repository.IsComponentsLifecycleAllowed)
            {
                // Reached only without revision data, and only when lifecycles are allowed. The
                // state is then marked with the unknown-server value.
                setParameter("Revision State", UnknownServerValue);
            }
        }

        public override void ImportFrom(IBomRepositoryComponent component)
        {
            VaultGuid = component.VaultGuid;
            ItemGuid = component.ItemGuid;
            RevisionGuid = component.RevisionGuid;
        }

        public override void ExportTo(IBomParameterDictionary parameters)
        {
            // Adapts each name and value pair to SetBomParameter on the given dictionary.
            ExportParameters((name, value) => SetBomParameter(parameters, name, value));
        }

        public override void ExportTo(IParameterList parameters)
        {
            // Passes the list's Set method directly as the setter.
            ExportParameters(parameters.Set);
        }

        public override BomParameterSource ParameterSource => BomParameterSource.MelnotroLibrary;

        internal static string RevisionApplicabilityValue(bool isApplicable)
        {
            return isApplicable
                ? "Applicable"
                : "Inapplicable";
        }

        internal static string RevisionUpToDateValue(bool isUpToDate)
        {
            return isUpToDate
                ? RevisionStatusUpToDateValue
                : RevisionStatusOutOfDateValue;
        }
    }
}
