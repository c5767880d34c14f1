using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Представляет модель источника напряжения.
    /// </summary>
    public interface IBatterySourceDataModel : IPowerGroundComponentPinDataModel
    {
        /// <summary>
        /// Возвращает выходное напряжение источника питания, В.
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// Возвращает внутреннее сопротивление источника питания.
        /// </summary>
        double Resistance { get; }

        /// <summary>
        /// Максимальный ток источника питания, А.
        /// </summary>
        double MaxCurrentCriteria { get; }

        /// <summary>
        /// Максимальный ток положительного вывода источника питания, А.
        /// </summary>
        double MaxPowerPinsCurrentCriteria { get; }

        /// <summary>
        /// Максимальный ток отрицательного вывода источника питания, А.
        /// </summary>
        double MaxGndPinsCurrentCriteria { get; }
    }
}
