/*
 * Gives a nullable point and a direction vector, each seen from a given point.
 */
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    public interface IObservablePoint
    {
        Point? GetObservablePoint(Point lookFrom);
        Vector GetDirection(Point lookFrom);
    }
}
