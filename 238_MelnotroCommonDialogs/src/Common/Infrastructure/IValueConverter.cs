namespace Melnotro.Common.Dialogs.Common.Infrastructure
{
    /// <summary>Converts the document's internal coordinates to and from millimetres and mils.</summary>
    public interface IValueConverter
    {
        double CoordToMMs(int value);

        double CoordToMils(int value);

        int MMsToCoord(double value);

        int MilsToCoord(double argM);
    }
}
