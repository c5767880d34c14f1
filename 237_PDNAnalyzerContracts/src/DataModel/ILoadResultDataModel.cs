namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA load violation in the PDN simulation results.
    /// </summary>
    public interface ILoadResultDataModel : IComponentPinResultDataModel
    {
        /// <summary>
        /// Фактическое напряжение на нагрузке.
        /// </summary>
        double ActualVoltage { get; }

        /// <summary>
        /// Gets the actual current.
        /// </summary>
        double ActualCurrent { get; }

        /// <summary>
        /// Минимальный фактический pin питания по напряжению.
        /// </summary>
        string MinPwrPin { get; }

        /// <summary>
        /// Фактическое минимальное напряжение pin питания на нагрузке.
        /// </summary>
        double ActualMinPowerPinVoltage { get; }

        /// <summary>
        /// Максимальный фактический pin земли по напряжению.
        /// </summary>
        string MaxGndPin { get; }

        /// <summary>
        /// Фактическое максимальное напряжение pin земли на нагрузке.
        /// </summary>
        double ActualMaxGroundPinVoltage { get; }

        /// <summary>
        /// Gets the voltage margin on load.
        /// For the load current, V = 1/(1/v_atual-2k) - v_thresh - v_atual.
        /// For the load resistance, V = 1/(1/v_atual-2k) - v_thresh - v_atual.
        /// </summary>
        double MarginVoltage { get; }

        /// <summary>
        /// Запас напряжения, %.
        /// для нагрузки по току  100%-100%*((v_thresh+v_atual)/(1/(1/v_atual-2k))).
        /// для нагрузки по сопротивлению 100%-100%*((v_thresh+v_atual)/(1/(1/v_atual-2k)))^2.
        /// </summary>
        double MarginVoltageInPercent { get; }

        /// <summary>
        /// Gets the pin name with max current on it.
        /// </summary>
        string ActualMaxCurrentPin { get; }

        /// <summary>
        /// Gets the current in pin with maximum current.
        /// </summary>
        double ActualMaxPinCurrent { get; }

        /// <summary>
        /// Gets a value of active component.
        /// </summary>
        double Value { get; }

        /// <summary>
        /// Gets the voltage criteria of minimum voltage COLD.
        /// </summary>
        double MinVoltage { get; }

        /// <summary>
        /// Gets the voltage criteria of maximum voltage HOT.
        /// </summary>
        double MaxVoltage { get; }
    }
}
