/*
 * Keeps the start and step of line numbering as nullable integers, raising a change notification
 * per property only when its value changes. ExportTo writes both values, null included. ImportFrom
 * replaces both with whatever GetNullable returns, passing no fallback to keep the current values.
 */
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The first line number and the step between line numbers (null: not set), kept in a BOM
    /// document as StartValue and Increment.
    /// </summary>
    public sealed class LineNumberingOptions : NotifyPropertyChanged, ILineNumberingOptions, ICopyable<ILineNumberingOptions>, IExportableImportable<IParameterList>
    {
        private int? startValue;
        private int? increment;

        public int? StartValue
        {
            get => startValue;
            set { if (startValue != value) { startValue = value; OnPropertyChanged(nameof(StartValue)); } }
        }

        public int? Increment
        {
            get => increment;
            set { if (increment != value) { increment = value; OnPropertyChanged(nameof(Increment)); } }
        }

        public void Assign(ILineNumberingOptions other)
        {
            // Each value goes through its setter, so copying raises at most one event per value
            // that changed.
            StartValue = other.StartValue;
            Increment = other.Increment;
        }

        public void CopyFrom(ILineNumberingOptions source) => Assign(source);

        public void CopyTo(ILineNumberingOptions destination) => destination.AsCopyable().Assign(this);

        public void ExportTo(IParameterList destination)
        {
            // A null value is passed to Set unchanged, so an unset start or step is still written.
            destination.Set(nameof(StartValue), StartValue);
            destination.Set(nameof(Increment), Increment);
        }

        public void ImportFrom(IParameterList source)
        {
            StartValue = source.GetNullable<int>(nameof(StartValue));
            Increment = source.GetNullable<int>(nameof(Increment));
        }
    }
}
