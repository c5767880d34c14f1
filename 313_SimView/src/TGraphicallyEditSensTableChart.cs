/*
 * Sensitivity table edit handler inheriting all TGraphicallyEditExternalTableChart behavior
 * unchanged.
 */
namespace SimView
{
    public class TGraphicallyEditSensTableChart : TGraphicallyEditExternalTableChart
    {
    }
}
