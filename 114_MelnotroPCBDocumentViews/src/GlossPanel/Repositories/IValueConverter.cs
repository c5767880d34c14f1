/*
 * Converts integer board coordinates to and from millimetres or mils, and gives display names for
 * units.
 */
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.GlossPanel.Repositories
{
    public interface IValueConverter
    {
        double CoordToMMs(int value);
        double CoordToMils(int value);
        int MMsToCoord(double value);
        int MilsToCoord(double argM);
        string GetMeasurementUnitName(TUnit argUnit);
    }
}
