using System.Windows;

namespace Melnotro.Designer.SystemDesign.Interfaces.Math
{
    // A ray on the page, which no file of the tree held: written from its callers.
    public struct Ray
    {
    }
}
