/*
 * A change-indication item with nothing to animate or release: Dispose does nothing and Update
 * always returns false.
 */
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform.Indication
{
    class BoardObjectPlacementChangeItem : IChangeIndicationItem
    {
        public void Dispose()
        {
        }

        public bool Update(double animationParameter)
        {
            return false;
        }
    }
}
