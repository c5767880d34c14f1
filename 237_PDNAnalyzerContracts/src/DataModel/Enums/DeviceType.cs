namespace PDNAnalyzer.Contracts.DataModel.Enums
{
	/// <summary>
	/// Represents the device type in the model.
	/// </summary>
	public enum DeviceType
	{
		/// <summary>
		/// Источник напряжения.
		/// </summary>
		VoltageSource,

		/// <summary>
		/// Линейный регулятор напряжения.
		/// </summary>
		LinearVoltageRegulator,

		/// <summary>
		/// Импульсный регулятор напряжения.
		/// </summary>
		SMPSVoltageRegulator,

        /// <summary>
        /// Импульсный регулятор напряжения.
        /// </summary>
        SMPSSenseVoltageRegulator,

        /// <summary>
        /// Нагрузка по току.
        /// </summary>
        ICCurrent,


		/// <summary>
		/// Нагрузка по напряжению.
		/// </summary>
		Resistor,

		/// <summary>
		/// Последовательный элемент.
		/// </summary>
		SeriesElement,

		/// <summary>
		/// Пассивный элемент.
		/// </summary>
		Passive
	}
}
