/*
 * Edits one sweep parameter of an analysis. It adds a sweep type, a value list and two derived
 * display values to the base class's name, enabled flag and From/To/Step wrappers. Setting Type
 * writes the model and then recomputes the step caption and whether From/To apply, so both follow
 * the current sweep type. The type choices are built once in the constructor as pairs of display
 * text and enum value.
 */
using Melnotro.Collections;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using System;
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis
{
    public class SweepParameterViewModel : SweepParameterViewModelBase
    {
        private string stepCaption;
        private bool showFromTo;

        public SweepParameterViewModel(SweepParameter model, List<string> availableParameters, IRepository repository) : base(model, availableParameters, repository)
        {
            AnalysisTypes = new ObservableCollectionEx<KeyValuePair<string, SweepType>>();

            // The pairs are added inside the block from DeclareSuppressChangeEventsBlock, which
            // the using statement disposes once the list is filled.
            using (AnalysisTypes.DeclareSuppressChangeEventsBlock())
            {
                foreach (SweepType value in EnumHelper<SweepType>.GetValues(SweepType.Linear))
                {
                    AnalysisTypes.Add(new KeyValuePair<string, SweepType>(EnumHelper.GetDisplayValue(value), value));
                }
            }
            StepCaption = GetStepCaption(Type);
            // The field is set directly, so unlike StepCaption above, no ShowFromTo notification
            // is raised during construction.
            showFromTo = GetShowFromTo(Type);
        }

        /// <summary>
        /// Model is readonly and set from the constructor's SweepParameter argument, so this cast
        /// gives back that same object.
        /// </summary>
        public SweepParameter Source => Model as SweepParameter;
        public string StepCaption
        {
            get => stepCaption;
            set
            {
                stepCaption = value;
                OnPropertyChanged(nameof(StepCaption));
            }
        }

        public bool ShowFromTo
        {
            get => showFromTo;
            set
            {
                showFromTo = value;
                OnPropertyChanged(nameof(ShowFromTo));
            }
        }

        public ObservableCollectionEx<KeyValuePair<string, SweepType>> AnalysisTypes { get; }

        public SweepType Type
        {
            get => Source.Type;
            set
            {
                // The model is written before the derived values are recomputed, and their
                // notifications go out before the one for Type.
                Source.Type = value;
                StepCaption = GetStepCaption(value);
                ShowFromTo = GetShowFromTo(value);
                OnPropertyChanged(nameof(Type));
            }
        }

        public string Values
        {
            get => Source.Values;
            set
            {
                Source.Values = value;
                OnPropertyChanged(nameof(Values));
            }
        }

        /// <summary>
        /// Decade and Octave each get their own points caption. Every other type, Linear or List
        /// for example, gets the step caption.
        /// </summary>
        private string GetStepCaption(SweepType sweepType)
        {
            switch (sweepType)
            {
                case SweepType.Decade:
                    return Resources.AnalysisStep_Settings_SweepParameter_Points_Dec;

                case SweepType.Octave:
                    return Resources.AnalysisStep_Settings_SweepParameter_Points_Oct;

                default:
                    return Resources.AnalysisStep_Settings_SweepParameter_Step;
            }
        }


        /// <summary>
        /// Returns false only for List, so From/To is shown for Linear, Decade, Octave and any
        /// other type.
        /// </summary>
        private bool GetShowFromTo(SweepType sweepType)
        {
            return !(sweepType == SweepType.List);
        }

    }
}
