/*
 * Builds one expandable grid row that compares a single kind of specification between a document
 * and a local block. The constructor picks the kind, fills Items with DetailItemViewModel rows
 * from the matching generator, and exposes them through a ListCollectionView. The row status
 * starts as Differ when a local specification exists and as Added otherwise. Each generator may
 * reset the status to Removed or Added while it runs. Every child row carries a label, the status
 * at the moment it was yielded and either one value or a current/new pair, depending on which side
 * holds the specification.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;

namespace SIAnalyzer.UI.ViewModels
{
    public class DiffItemViewModel : ViewModelBase, IItemTree
    {
        /// <summary>
        /// Shared by the constructor and all four generators. Because the generators are iterators,
        /// their changes to this field happen only while the sequence is being enumerated, and
        /// Status returns whatever value the field holds at that moment.
        /// </summary>
        private SpecificationStatus specificationStatus;

        /// <summary>
        /// Example: a delay comparison with a local delay of 100 and a null document specification
        /// starts as Differ. The generator then switches it to Removed and yields one row reading
        /// "100ps" with no new value.
        /// </summary>
        public DiffItemViewModel(Enums.SpecificationType type,
            ISimSpecificationDataModel documentSpecification, ISimSpecificationDataModel localSpecification)
        {
            // Items is created before the view so that ListCollectionView wraps the same
            // collection that the generators fill.
            Items = new ObservableCollectionEx<IItemTree>();
            ItemsCollectionView = new ListCollectionView(Items);
            // Initial guess only: a non-null local side means both sides exist. The generator
            // refines this once the specific sub-specification is checked.
            specificationStatus =
                localSpecification != null
                    ? SpecificationStatus.Differ
                    : SpecificationStatus.Added;

            // A type outside these four cases leaves Name null and Items empty.
            switch (type)
            {
                case Enums.SpecificationType.Delay:
                    Name = Properties.Resource.SIAnalyzer_Delay;
                    // The generator is lazy: its status changes and rows happen only when
                    // AddRangeSuppressChangeEvents enumerates it.
                    Items.AddRangeSuppressChangeEvents(GetDelayDetailItems(documentSpecification, localSpecification));
                    break;
                case Enums.SpecificationType.Impedance:
                    Name = Properties.Resource.SIAnalyzer_Impedance;
                    Items.AddRangeSuppressChangeEvents(GetImpedanceDetailItems(documentSpecification, localSpecification));
                    break;
                case Enums.SpecificationType.ReturnLosses:
                    Name = Properties.Resource.SIAnalyzer_ReturnLosses;
                    Items.AddRangeSuppressChangeEvents(GetReturnLossesDetailItems(documentSpecification,
                        localSpecification));
                    break;
                case Enums.SpecificationType.InsertionLosses:
                    Name = Properties.Resource.SIAnalyzer_InsertionLosses;
                    Items.AddRangeSuppressChangeEvents(GetInsertionLossesDetailItems(documentSpecification,
                        localSpecification));
                    break;
            }
            // Rebuilds the view from Items after the bulk add, so the view reflects all rows
            // without relying on per-item change notifications.
            ItemsCollectionView.Refresh();
        }

        /// <summary>
        /// Sorted or filtered view over Items; it is refreshed once at the end of construction.
        /// </summary>
        public ICollectionView ItemsCollectionView { get; }

        // Required for tree populating in grid
        [field: NonSerialized]
        public ObservableCollectionEx<IItemTree> Items { get; }

        public SpecificationStatus Status => specificationStatus;

        public string Name { get; }

        /// <summary>
        /// Positive infinity stands for "no delay set", both for a missing specification and for an
        /// explicit +∞. The branches are tried in order and each ends the sequence, so exactly one
        /// row is produced. Example: local 100 and document 120 reach the final yield as Differ
        /// with "100ps" → "120ps".
        /// </summary>
        private IEnumerable<IItemTree> GetDelayDetailItems(ISimSpecificationDataModel documentSpecification, ISimSpecificationDataModel localSpecification)
        {
            // ЭП не задано
            if (double.IsPositiveInfinity(documentSpecification?.MaxDelaySpecification ?? double.PositiveInfinity))
            {
                // The document side has no delay, so the local value is the only one shown, in the
                // current column, with HasNewValue false.
                specificationStatus = SpecificationStatus.Removed;
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_MaxDelay, specificationStatus,
                    $"{localSpecification.MaxDelaySpecification}ps", null);
                yield break;
            }

            // ЭП добавлено
            if (specificationStatus == SpecificationStatus.Added)
            {
                // The status is already Added only because localSpecification was null at
                // construction, so only the document value exists to show.
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_MaxDelay,
                    specificationStatus,
                    $"{documentSpecification.MaxDelaySpecification}ps",
                    null);
                yield break;
            }

            // Если есть ЭП в документе, но никогда не было ЭП в блоке, то статус Added, т.к. Добавился
            if (double.IsPositiveInfinity(localSpecification?.MaxDelaySpecification ?? double.PositiveInfinity))
            {
                // The local side exists but its delay is +∞. The row is reclassified from Differ
                // to Added and shows only the document delay.
                specificationStatus = SpecificationStatus.Added;
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_MaxDelay,
                    specificationStatus,
                    $"{documentSpecification.MaxDelaySpecification}ps",
                    null);
                yield break;
            }

            // Задержка в документе
            yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_MaxDelay,
                specificationStatus,
                $"{localSpecification.MaxDelaySpecification}ps",
                $"{documentSpecification.MaxDelaySpecification}ps");
        }

        /// <summary>
        /// A null ImpedanceSpecification marks absence on either side. Each branch yields three
        /// rows: target, upper tolerance and lower tolerance. Tolerances are stored as fractions
        /// and shown as percentages, so 0.05 becomes "5%". Example: local Z0 50 and document Z0 45
        /// give "50Ohm" → "45Ohm".
        /// </summary>
        private IEnumerable<IItemTree> GetImpedanceDetailItems(ISimSpecificationDataModel documentSpecification, ISimSpecificationDataModel localSpecification)
        {
            // ЭП не задано
            if (documentSpecification?.ImpedanceSpecification == null)
            {
                // The document lacks impedance, so all three rows show local values and are marked
                // Removed.
                specificationStatus = SpecificationStatus.Removed;
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_Z0Target,
                    specificationStatus, $"{localSpecification.ImpedanceSpecification.Z0Target}Ohm", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_UpperTolerance,
                    specificationStatus,
                    $"{localSpecification.ImpedanceSpecification.UpperTolerance * 100.0}%", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_LowerTolerance,
                    specificationStatus,
                    $"{localSpecification.ImpedanceSpecification.LowerTolerance * 100.0}%", null);
                yield break;
            }

            // ЭП добавлено
            if (specificationStatus == SpecificationStatus.Added)
            {
                // Reached only when the local specification was null at construction. All three
                // rows show the document values with no second value.
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_Z0Target,
                    specificationStatus, $"{documentSpecification.ImpedanceSpecification.Z0Target}Ohm", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_UpperTolerance,
                    specificationStatus,
                    $"{documentSpecification.ImpedanceSpecification.UpperTolerance * 100.0}%", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_LowerTolerance,
                    specificationStatus,
                    $"{documentSpecification.ImpedanceSpecification.LowerTolerance * 100.0}%", null);
                yield break;
            }

            // ЭП нет в блоке
            if (localSpecification?.ImpedanceSpecification == null)
            {
                // The local specification exists without impedance data, so the status moves from
                // Differ to Added.
                specificationStatus = SpecificationStatus.Added;
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_Z0Target,
                    specificationStatus, $"{documentSpecification.ImpedanceSpecification.Z0Target}Ohm", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_UpperTolerance,
                    specificationStatus,
                    $"{documentSpecification.ImpedanceSpecification.UpperTolerance * 100.0}%", null);
                yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_LowerTolerance,
                    specificationStatus,
                    $"{documentSpecification.ImpedanceSpecification.LowerTolerance * 100.0}%", null);
                yield break;
            }

            // Z0Target в документе
            yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_Z0Target, specificationStatus,
                $"{localSpecification.ImpedanceSpecification.Z0Target}Ohm",
                $"{documentSpecification.ImpedanceSpecification.Z0Target}Ohm");
            // Both sides are present, so the tolerance rows pair local and document percentages
            // under the unchanged Differ status.
            yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_UpperTolerance, specificationStatus,
                $"{localSpecification.ImpedanceSpecification.UpperTolerance * 100.0}%",
                $"{documentSpecification.ImpedanceSpecification.UpperTolerance * 100.0}%");
            yield return new DetailItemViewModel(Properties.Resource.EpScanPanelForm_LowerTolerance, specificationStatus,
                $"{localSpecification.ImpedanceSpecification.LowerTolerance * 100.0}%",
                $"{documentSpecification.ImpedanceSpecification.LowerTolerance * 100.0}%");
        }

        /// <summary>
        /// Same branch order as the impedance generator, but with two rows: AllowableLoss in dB and
        /// TargetFrequency in GHz, labelled as the up-to frequency. Example: local 10 and document
        /// 12 give "10dB" → "12dB" as Differ.
        /// </summary>
        private IEnumerable<IItemTree> GetReturnLossesDetailItems(ISimSpecificationDataModel documentSpecification, ISimSpecificationDataModel localSpecification)
        {
            // ЭП не задано
            if (documentSpecification?.ReturnLossesSpecification == null)
            {
                // The document lacks return losses, so both rows show the local values as Removed.
                specificationStatus = SpecificationStatus.Removed;
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{localSpecification.ReturnLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{localSpecification.ReturnLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // ЭП добавлено
            if (specificationStatus == SpecificationStatus.Added)
            {
                // Reached only when the local specification was null at construction. Both rows
                // show the document values alone.
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{documentSpecification.ReturnLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{documentSpecification.ReturnLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // ЭП нет в блоке
            if (localSpecification?.ReturnLossesSpecification == null)
            {
                // The local specification exists without return-loss data, so the status is
                // switched to Added.
                specificationStatus = SpecificationStatus.Added;
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{documentSpecification.ReturnLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{documentSpecification.ReturnLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // AllowableLoss в документе
            yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss, specificationStatus,
                $"{localSpecification.ReturnLossesSpecification.AllowableLoss}dB",
                $"{documentSpecification.ReturnLossesSpecification.AllowableLoss}dB");
            // Frequency pair for the Differ case; the values are formatted as they stand, with no
            // unit conversion.
            yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency, specificationStatus,
                $"{localSpecification.ReturnLossesSpecification.TargetFrequency}GHz",
                $"{documentSpecification.ReturnLossesSpecification.TargetFrequency}GHz");
        }

        /// <summary>
        /// Mirrors the return-loss generator on InsertionLossesSpecification and uses the same two
        /// labels. Only the parent row Name tells the two loss kinds apart in the grid.
        /// </summary>
        private IEnumerable<IItemTree> GetInsertionLossesDetailItems(ISimSpecificationDataModel documentSpecification, ISimSpecificationDataModel localSpecification)
        {
            // ЭП не задано
            if (documentSpecification?.InsertionLossesSpecification == null)
            {
                // The document lacks insertion losses, so both rows show the local values as
                // Removed.
                specificationStatus = SpecificationStatus.Removed;
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{localSpecification.InsertionLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{localSpecification.InsertionLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // ЭП добавлено
            if (specificationStatus == SpecificationStatus.Added)
            {
                // Reached only when the local specification was null at construction. Both rows
                // show the document values alone.
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{documentSpecification.InsertionLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{documentSpecification.InsertionLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // ЭП нет в блоке
            if (localSpecification?.InsertionLossesSpecification == null)
            {
                // The local specification exists without insertion-loss data, so the status is
                // switched to Added.
                specificationStatus = SpecificationStatus.Added;
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss,
                    specificationStatus,
                    $"{documentSpecification.InsertionLossesSpecification.AllowableLoss}dB", null);
                yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency,
                    specificationStatus,
                    $"{documentSpecification.InsertionLossesSpecification.TargetFrequency}GHz", null);
                yield break;
            }

            // AllowableLoss в документе
            yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_AllowableLoss, specificationStatus,
                $"{localSpecification.InsertionLossesSpecification.AllowableLoss}dB",
                $"{documentSpecification.InsertionLossesSpecification.AllowableLoss}dB");
            // Frequency pair for the Differ case, with the local value first and the document
            // value second.
            yield return new DetailItemViewModel(Properties.Resource.SIAnalyzer_UpToFrequency, specificationStatus,
                $"{localSpecification.InsertionLossesSpecification.TargetFrequency}GHz",
                $"{documentSpecification.InsertionLossesSpecification.TargetFrequency}GHz");
        }
    }
}
