namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service for calculating hashes of PCB object sources to be used in various parts of collaboration tool
    /// </summary>
    public interface IHashingService
    {
        /// <summary>
        /// Calculates Hash of File specified. 
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        /// <returns>The file hash</returns>
        string CalculateFileHash(string fileName);

        /// <summary>
        /// Calculates Hash of String provided
        /// </summary>
        /// <param name="str">The input text</param>
        /// <returns>The hash of the input text</returns>
        string CalculateStringHash(string str);

        /// <summary>
        /// Calculates Hash of File specified in an agrument. Assuming the file is the step3d model. Uses information outside of entire step file content excluding strings which could introduce false changes from initial hash.
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        /// <returns>The file hash</returns>
        string CalculateStableStep3dModelFileHash(string fileName);
    }
}
