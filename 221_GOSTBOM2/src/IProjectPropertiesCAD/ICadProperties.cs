using Melnotro.SDK.Interfaces;

namespace IProjectPropertiesCAD
{
    /// <summary>
    /// Access to the project parameters of the CAD tool behind one interface.
    /// </summary>
    public interface ICadProperties
    {
        /// <summary>
        /// Возвращает значение параметра АПР
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetParameterValue(string parameter);
        /// <summary>
        /// Читает и запоминает параметры АПР
        /// </summary>
        public void ReadProperties();
        /// <summary>
        /// Записывает параметры в файл
        /// </summary>
        public void WriteProperties();

    }
}
