/*
 * Extends the shared part choice with an Active BOM type, rank, pin flag, optimizer priority and
 * lost flag, and turns all of its state into a flat parameter list and back. ImportFrom reads
 * every key with a default, and rebuilds lifecycles and price breaks from numbered keys. ExportTo
 * writes the same keys but leaves out several when they hold their default value, so a round trip
 * depends on ImportFrom's defaults matching those omitted values. Update and Assign merge state
 * from another choice. Equality and hashing both go through
 * ActiveBomPartChoiceEqualityComparer.Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;

namespace Melnotro.ActiveBOM.Catalog
{
    /// <summary>
    /// A part choice with import/export methods and Active BOM-specific members.
    /// </summary>
    internal sealed class ActiveBomPartChoice : BomPartChoice, IActiveBomPartChoice, IEquatable<IActiveBomPartChoice>
    {
        /// <summary>
        /// Backing field for PartChoiceType; the typed constructor writes it directly, and all
        /// other writes go through the private setter.
        /// </summary>
        BomPartChoiceType partChoiceType;


        public ActiveBomPartChoice(BomPartChoiceType partChoiceType)
            : base()
        {
            this.partChoiceType = partChoiceType;
            // Choices built with an explicit type start at rank 3. The parameterless constructor
            // leaves Rank at zero and the type at its enum default; ImportFrom later overwrites
            // Rank and may overwrite the type.
            Rank = 3;
        }

        public ActiveBomPartChoice()
        {
        }


        /// <summary>
        /// Gets or sets the part choice type.
        /// </summary>
        public BomPartChoiceType PartChoiceType
        {
            get => this.partChoiceType;
            private set => this.partChoiceType = value;
        }

        /// <summary>
        /// Gets or sets the rank of this choice, with zero being the highest ranked.
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether this choice is pinned.
        /// </summary>
        public bool Pinned { get; set; }

        /// <summary>
        /// Gets or sets the priority of this choice for the BOM optimizer, with higher numbers being of higher
        /// priority.
        /// </summary>
        public uint Priority { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates whether this choice is lost (not available from any provider).
        /// </summary>
        public bool Lost { get; set; }

        /// <summary>
        /// Both Equals overloads and GetHashCode use this one comparer, so equal choices also hash
        /// alike in dictionaries and sets.
        /// </summary>
        IEqualityComparer<IActiveBomPartChoice> EqualityComparer => ActiveBomPartChoiceEqualityComparer.Default;


        /// <summary>
        /// Updates all the properties from the given values.
        /// </summary>
        /// <returns>True if the state of the part changed; otherwise, false.</returns>
        public bool Update(IActiveBomPartChoice partChoice)
        {
            // base.Update always runs first, and because of the short-circuit the type comparison
            // only matters when the base reports no change. Lost is copied but never affects the
            // returned flag.
            var changed = base.Update(partChoice) || (PartChoiceType != partChoice.PartChoiceType);

            PartChoiceType = partChoice.PartChoiceType;
            Lost = partChoice.Lost;

            return changed;
        }


        /// <summary>
        /// Imports (copies) the state from the given parameter map to the instance.
        /// </summary>
        public void ImportFrom(IParameterList parameters)
        {
            // The three boolean flags are tested in order, so when several are true the last wins
            // (ManualExisting over Manual over Automatic). An explicit PartChoiceType key then
            // overrides them all; with none present, the current type is kept.
            if (parameters.Get("Automatic", false)) PartChoiceType = BomPartChoiceType.Automatic;
            if (parameters.Get("Manual", false)) PartChoiceType = BomPartChoiceType.Manual;
            if (parameters.Get("ManualExisting", false)) PartChoiceType = BomPartChoiceType.ManualExisting;

            if (parameters.TryGet("PartChoiceType", out BomPartChoiceType newPartChoiceType))
            {
                PartChoiceType = newPartChoiceType;
            }

            Manufacturer = parameters.Get("Manufacturer", "");
            // Aliases are one string joined by '¦', with items quoted by '"' where needed,
            // mirroring the QuoteIfNeeded join in ExportTo.
            ManufacturerAliases = parameters.Get("ManufacturerAliases", "")
                .SplitQuoted('¦', '"')
                .ToList();
            ManufacturerPartNo = parameters.Get("ManufacturerPartNo", "");
            AlnevioId = parameters.Get("AlnevioId", "");
            Supplier = parameters.Get("Supplier", "");
            SupplierPartNo = parameters.Get("SupplierPartNo", "");
            Description = parameters.Get("Description", "");
            Rank = parameters.Get("Rank", 0);
            SupplierSource = parameters.Get("SupplierSource", "");
            PartSourceType = parameters.Get("PartSourceType", PartSourceType.Unknown);
            ProviderName = parameters.Get("ProviderName", "");
            ProviderGuid = parameters.Get("ProviderGuid", "");
            AvailableQuantity = parameters.Get("AvailableQuantity", 0);
            BestUnitPrice = parameters.Get("BestUnitPrice", 0.0);
            Currency = parameters.Get("Currency", "");
            // Currency is read first so it can serve as the fallback here when the stored original
            // currency is empty.
            OriginalCurrency = parameters.Get("OriginalCurrency", "").OrIf(string.IsNullOrEmpty, Currency);
            SupplierUrl = parameters.Get("SupplierUrl", "");
            ProductPhotoUrl = parameters.Get("ProductPhotoUrl", "");

            LifecycleStatusId = parameters.Get("LifecycleStatusId", BomLifecycleStatusId.UnknownLifecycleStatus);
            LifecycleStatus = parameters.Get("LifecycleStatus", "");
            // A fresh lifecycle list replaces the old one even when LifecycleCount is absent, so
            // imported choices never keep earlier lifecycles.
            var lifecycles = new LifecycleIds();
            Lifecycles = lifecycles;
            if (parameters.TryGet("LifecycleCount", out int lifecycleCount))
            {
                for (var i = 0; i < lifecycleCount; i++)
                {
                    // Each entry is "providerId¦id"; entries with fewer than two parts are
                    // skipped, and parts past the second are ignored, so "A¦B¦C" yields
                    // LifecycleId("A", "B").
                    var privateData = parameters.Get($"Lifecycle{i}", "").Split('¦');
                    if (privateData.Length >= 2)
                    {
                        lifecycles.Add(new LifecycleId(privateData[0], privateData[1]));
                    }
                }
            }

            ManufacturerPackaging = parameters.Get("ManufacturerPackaging", "");
            SupplierPackaging = parameters.Get("SupplierPackaging", "");
            Datasheets = parameters.Get("Datasheets", "")
                .SplitQuoted('¦', '"')
                .ToList();
            Pinned = parameters.Get("Pinned", false);
            // Priority is honoured only for pinned choices; an unpinned choice gets 0 whatever is
            // stored, matching ExportTo writing Priority only when pinned.
            Priority = Pinned ? parameters.Get("Priority", 0u) : 0u;
            LastUpdated = parameters.Get("LastUpdated", "");
            // The timestamp is kept as the OLE Automation date that ExportTo writes with ToOADate.
            // When the key is absent, the existing LastUpdatedAt is left unchanged rather than
            // cleared.
            if (parameters.TryGet("LastUpdatedAt", out double ole))
            {
                LastUpdatedAt = ole.ToDateTime();
            }
            VaultRank = parameters.GetNullable<int>("VaultRank");
            OfferId = parameters.Get("OfferId", "");

            // Cleared first, so a list without PriceCount ends up with no price breaks at all.
            PriceBreak.Clear();
            if (parameters.TryGet("PriceCount", out int priceCount))
            {
                var priceBreaks = new List<IBomPriceBreak>();

                // Price keys are one-based (P1..Pn). A missing OCPi means the original-currency
                // price equals the unit price, which mirrors ExportTo omitting OCP in that case. A
                // missing Qi gives quantity 0, and a missing Li gives a null location.
                for (var i = 1; i <= priceCount; i++)
                {
                    var unitPrice = parameters.Get($"P{i}", 0.0);
                    if (!parameters.TryGet($"OCP{i}", out double originalCurrencyUnitPrice))
                    {
                        originalCurrencyUnitPrice = unitPrice;
                    }

                    var priceBreak = ActiveBomCatalog.Factory.CreatePriceBreak(quantity: parameters.Get($"Q{i}", 0),
                                                                                unitPrice: unitPrice,
                                                                                originalCurrencyPrice: originalCurrencyUnitPrice,
                                                                                location: parameters.Get($"L{i}", (string?)null));

                    priceBreaks.Add(priceBreak);
                }
                // Breaks are sorted by ascending quantity, so stored order does not matter:
                // Q1=100, Q2=10 puts the 10-piece break first.
                PriceBreak.Assign(priceBreaks.OrderBy(pb => pb.Quantity));
            }
        }

        /// <summary>
        /// Exports (copies) the instance state to the given parameter map.
        /// </summary>
        public void ExportTo(IParameterList parameters)
        {
            parameters.Set("PartChoiceType", PartChoiceType);
            parameters.Set("SupplierSource", SupplierSource);
            parameters.Set("Manufacturer", Manufacturer);
            parameters.Set("ManufacturerAliases", string.Join("¦", ManufacturerAliases.Select(m => m.QuoteIfNeeded('"', '¦'))));
            parameters.Set("ManufacturerPartNo", ManufacturerPartNo);
            parameters.Set("AlnevioId", AlnevioId);
            parameters.Set("Supplier", Supplier);
            parameters.Set("SupplierPartNo", SupplierPartNo);
            parameters.Set("ProviderName", ProviderName);
            parameters.Set("ProviderGuid", ProviderGuid);
            // CR and LF are stripped so the description stays on one value line; they are not
            // restored on import. A null Description is passed through as null.
            parameters.Set("Description", Description?.Replace("\r", "").Replace("\n", ""));
            parameters.Set("Rank", Rank);
            parameters.Set("AvailableQuantity", AvailableQuantity);
            parameters.Set("BestUnitPrice", BestUnitPrice);
            parameters.Set("Currency", Currency);
            parameters.Set("OriginalCurrency", OriginalCurrency);
            parameters.Set("SupplierUrl", SupplierUrl);
            parameters.Set("ProductPhotoUrl", ProductPhotoUrl);
            parameters.Set("ManufacturerPackaging", ManufacturerPackaging);
            parameters.Set("SupplierPackaging", SupplierPackaging);
            parameters.Set("Datasheets", string.Join("¦", Datasheets.Select(m => m.QuoteIfNeeded('"', '¦'))));

            // Conditional keys below are omitted at their default values; ImportFrom maps each
            // missing key back to that same default.
            if (LifecycleStatusId != BomLifecycleStatusId.UnknownLifecycleStatus)
            {
                parameters.Set("LifecycleStatusId", LifecycleStatusId);
                parameters.Set("LifecycleStatus", LifecycleStatus);
            }

            if (Lifecycles != null && Lifecycles.Any())
            {
                var lifecycles = Lifecycles.ToList();
                parameters.Set("LifecycleCount", lifecycles.Count);
                for (var i = 0; i < lifecycles.Count; i++)
                {
                    // Lifecycle keys are zero-based, unlike the one-based price break keys.
                    parameters.Set($"Lifecycle{i}", $"{lifecycles[i].ProviderId}{'¦'}{lifecycles[i].Id}");
                }
            }

            if (PartSourceType != PartSourceType.Unknown)
            {
                parameters.Set("PartSourceType", PartSourceType);
            }

            if (Pinned)
            {
                parameters.Set("Pinned", Pinned);
                parameters.Set("Priority", Priority);
            }

            if (LastUpdatedAt.HasValue)
            {
                parameters.Set("LastUpdatedAt", LastUpdatedAt.Value.ToOADate());
            }
            parameters.Set("LastUpdated", LastUpdated);
            if (VaultRank.HasValue)
            {
                parameters.Set("VaultRank", VaultRank.Value);
            }
            if (!string.IsNullOrEmpty(OfferId))
            {
                parameters.Set("OfferId", OfferId);
            }

            // PriceCount is written even when it is 0. pbIndex is incremented before use so keys
            // start at P1, matching ImportFrom's loop from 1.
            parameters.Set("PriceCount", PriceBreak.Count);

            var pbIndex = 0;
            foreach (var priceBreak in PriceBreak)
            {
                pbIndex++;
                parameters.Set($"P{pbIndex}", priceBreak.UnitPrice);
                parameters.Set($"Q{pbIndex}", priceBreak.Quantity);
                parameters.Set($"L{pbIndex}", priceBreak.Location);

                // The comparison is exact double equality; any difference, however small, writes
                // an OCP key.
                if (!priceBreak.UnitPrice.Equals(priceBreak.OriginalCurrencyUnitPrice))
                {
                    parameters.Set($"OCP{pbIndex}", priceBreak.OriginalCurrencyUnitPrice);
                }
            }
        }


        /// <summary>
        /// Assigns (copies) all the properties from the source.
        /// </summary>
        public void Assign(IActiveBomPartChoice other)
        {
            // The base copies the inherited properties. Unlike Update, Assign also copies Rank,
            // Pinned and Priority.
            base.Assign(other);

            PartChoiceType = other.PartChoiceType;
            Rank = other.Rank;
            Pinned = other.Pinned;
            Priority = other.Priority;
            Lost = other.Lost;
        }

        /// <summary>
        /// Copies the state of the source and assigns it to `this`.
        /// </summary>
        public void CopyFrom(IActiveBomPartChoice source)
        {
            Assign(source);
        }

        /// <summary>
        /// Copies the state of `this` to the destination.
        /// </summary>
        public void CopyTo(IActiveBomPartChoice destination)
        {
            // Both CopyFrom and CopyTo end in an Assign call, so new fields only need adding
            // there.
            destination.AsCopyable().Assign(this);
        }


        bool IEquatable<IActiveBomPartChoice>.Equals(IActiveBomPartChoice? other)
        {
            return EqualityComparer.Equals(this, other);
        }

        public override bool Equals(object? other)
        {
            // A non-matching object becomes null here, and the comparer decides how null is
            // compared.
            return EqualityComparer.Equals(this, other as IActiveBomPartChoice);
        }

        public override int GetHashCode()
        {
            return EqualityComparer.GetHashCode(this);
        }
    }
}
