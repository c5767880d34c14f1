/*
 * Pass/fail result with an error message, created through SuccessResult or ErrorResult.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class TestResults
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Builds a new instance on each read, so callers never share and alter one object.
        /// </summary>
        public static TestResults SuccessResult
        {
            get { return new TestResults { Success = true }; }
        }

        public static TestResults ErrorResult(string errorMessage)
        {
            return new TestResults { Success = false, ErrorMessage = errorMessage };
        }
    }
}
