namespace Melnotro.Dxf
{
    using DB = Teigha.DatabaseServices;
    using RT_ExpImpDxf;
    using Teigha.Runtime;

    /// <summary>
    /// The cad factory.
    /// </summary>
    public class CadFactory : ICadFactory
    {
        /// <summary>
        /// Gets the teigha runtime services.
        /// </summary>
        public static Services TeighaRuntimeServices { get; }

        /// <summary>
        /// Initializes static members of the <see cref="CadFactory"/> class.
        /// </summary>
        static CadFactory()
        {
            // Activation runs once per process, before any exporter or importer is created, since
            // creating either first touches this class.
            Services.odActivate(ActivationData.UserInfo, ActivationData.UserSignature);
            TeighaRuntimeServices = new Services();
        }

        /// <summary>
        /// The create exporter.
        /// </summary>
        /// <returns>The <see cref="IAcadExporter"/>.</returns>
        public IAcadExporter CreateExporter()
        {
            return new AcadExporter();
        }

        /// <summary>
        /// The create importer.
        /// </summary>
        /// <returns>The <see cref="IAcadImporter"/>.</returns>
        public IAcadImporter CreateImporter()
        {
            return new AcadImporter();
        }
    }
}
