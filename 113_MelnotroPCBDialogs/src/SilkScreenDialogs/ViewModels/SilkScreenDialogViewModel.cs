/*
 * View-model of the silkscreen clipper dialog, and also the ISilkScreenSettingsModel that the
 * repository reads and writes. The constructor has the repository fill every property from the
 * board settings and set the display unit, so a new instance already shows current values.
 * ApplyChangesCommand pushes the properties back through the repository and then raises
 * ApplyChangesExecuted. ChangeUnitsCommand toggles the global unit system and announces the three
 * lengths again so bound fields reformat. The three dictionaries map enum values to localized
 * labels for selection lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.Models;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.Repositories;
using RT_PCB;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs.ViewModels
{
    public sealed class SilkScreenDialogViewModel : NotifyPropertyChangedBase, ISilkScreenSettingsModel
    {
        private readonly ISilkScreenDialogRepository repository;

        private ICommand applyChangesCommand;

        private ICommand changeUnitsCommand;

        private SilkScreenObjectType silkScreenObjectType;

        private LengthValue minimumRemainingLength;

        private LengthValue clearanceDistance;

        private bool autoMoveText;

        private bool deleteOutsideBoardShape;

        private bool clipLockedComponents;

        /// <summary>
        /// Set from the board in Initialize; when true, the repository forces UseDesignRules off
        /// and IsAllOverlayObjects reads false.
        /// </summary>
        private bool isLibrary;

        private bool useDesignRules;

        private bool useClearanceToExposedCopper;

        private TOverlayLayerScope overlayLayer;

        private TProcessAction fillAndRegionAction;

        private LengthValue autoMoveMaxDistance;

        private readonly Dictionary<SilkScreenObjectType, string> silkscreenObjectTypes = new() {
            { SilkScreenObjectType.All, Resource.SilkScreenDialogs_Objects_All },
            { SilkScreenObjectType.Selected, Resource.SilkScreenDialogs_Objects_Selected }
        };

        private readonly Dictionary<TOverlayLayerScope, string> overlayLayers = new()
        {
            { TOverlayLayerScope.olsTop, Resource.SilkScreenDialog_OverlayLayers_Top },
            { TOverlayLayerScope.olsBottom, Resource.SilkScreenDialog_OverlayLayers_Bottom },
            { TOverlayLayerScope.olsBoth, Resource.SilkScreenDialog_OverlayLayers_Both },
        };

        private readonly Dictionary<TProcessAction, string> fillAndRegionActions = new()
        {
            { TProcessAction.paNone, Resource.SilkScreenDialogs_FillAndRegionAction_None },
            { TProcessAction.paClip, Resource.SilkScreenDialogs_FillAndRegionAction_Clip },
            { TProcessAction.paMove, Resource.SilkScreenDialogs_FillAndRegionAction_Move }
        };

        public SilkScreenDialogViewModel(ISilkScreenDialogRepository repository)
        {
            this.repository = repository;
            // Initialize assigns through the public setters while the object is still being built,
            // so every field holds the board value before anything can bind to it.
            this.repository.Initialize(this);
        }

        public SilkScreenObjectType SilkScreenObjectType
        {
            get => silkScreenObjectType;
            set
            {
                // IsAllOverlayObjects depends on this value, so it is announced again only when
                // Set reports an actual change.
                if (Set(ref silkScreenObjectType, value))
                    OnPropertyChanged(nameof(IsAllOverlayObjects));
            }
        }

        public LengthValue MinimumRemainingLength
        {
            get => minimumRemainingLength;
            set => Set(ref minimumRemainingLength, value);
        }

        public LengthValue ClearanceDistance
        {
            get => clearanceDistance;
            set => Set(ref clearanceDistance, value);
        }

        public LengthValue AutoMoveMaxDistance
        {
            get => autoMoveMaxDistance;
            set => Set(ref autoMoveMaxDistance, value);
        }

        public bool AutoMoveText
        {
            get => autoMoveText;
            set => Set(ref autoMoveText, value);
        }

        public bool DeleteOutsideBoardShape
        {
            get => deleteOutsideBoardShape;
            set => Set(ref deleteOutsideBoardShape, value);
        }

        public bool ClipLockedComponents
        {
            get => clipLockedComponents;
            set => Set(ref clipLockedComponents, value);
        }

        public bool IsLibrary
        {
            get => isLibrary;
            set => Set(ref isLibrary, value);
        }

        public bool UseDesignRules
        {
            get => useDesignRules;
            set => Set(ref useDesignRules, value);
        }

        public bool UseClearanceToExposedCopper
        {
            get => useClearanceToExposedCopper;
            set => Set(ref useClearanceToExposedCopper, value);
        }

        /// <summary>
        /// An inverse view of the same field as UseClearanceToExposedCopper. The setter stores the
        /// negation and announces both names, so setting this to true stores false and both
        /// bindings update.
        /// </summary>
        public bool UseClearanceToSolderMaskOpenings
        {
            get => !UseClearanceToExposedCopper;
            set => SetAndNotifyChangedProperties(ref useClearanceToExposedCopper, !value, nameof(UseClearanceToExposedCopper), nameof(UseClearanceToSolderMaskOpenings));
        }

        public TOverlayLayerScope OverlayLayer
        {
            get => overlayLayer;
            set => Set(ref overlayLayer, value);
        }

        public TProcessAction FillAndRegionAction
        {
            get => fillAndRegionAction;
            set => Set(ref fillAndRegionAction, value);
        }

        /// <summary>
        /// True only for the All object type on a non-library board; Selected or a library board
        /// gives false.
        /// </summary>
        public bool IsAllOverlayObjects => SilkScreenObjectType == SilkScreenObjectType.All && !IsLibrary;

        public Dictionary<SilkScreenObjectType, string> SilkScreenObjectTypes => silkscreenObjectTypes;

        public Dictionary<TOverlayLayerScope, string> OverlayLayers => overlayLayers;

        public Dictionary<TProcessAction, string> FillAndRegionActions => fillAndRegionActions;

        /// <summary>
        /// Each command is created on first read and reused afterwards.
        /// </summary>
        public ICommand ApplyChangesCommand => applyChangesCommand ?? (applyChangesCommand = new SimpleCommand(ApplyChanges));

        public ICommand ChangeUnitsCommand => changeUnitsCommand ?? (changeUnitsCommand = new SimpleCommand(ChangeUnits));

        /// <summary>
        /// The LengthValue fields are not touched; only the global unit changes, and the
        /// notifications make bindings read and format the same values again.
        /// </summary>
        private void ChangeUnits()
        {
            repository.ChangeUnits();
            OnPropertyChanged(nameof(MinimumRemainingLength));
            OnPropertyChanged(nameof(ClearanceDistance));
            OnPropertyChanged(nameof(AutoMoveMaxDistance));
        }


        /// <summary>
        /// Settings are written before the event fires, so handlers see them applied; with no
        /// subscribers, nothing more happens.
        /// </summary>
        private void ApplyChanges()
        {
            repository.ApplyChanges(this);
            ApplyChangesExecuted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised with EventArgs.Empty after each ApplyChanges.
        /// </summary>
        public event EventHandler? ApplyChangesExecuted;


    }
}
