namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering
{
	/// <summary>
	/// Exception filter factory.
	/// </summary>
	public interface IExceptionFilterFactory
    {
		/// <summary>
		/// Creates exception filter.
		/// </summary>
		IExceptionFilter CreateFilter();
    }
}
