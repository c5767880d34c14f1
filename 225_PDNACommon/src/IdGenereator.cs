/*
 * Hands out sequential integer ids: NextId returns the current value, then increments it.
 */
namespace PDNA.Common
{
    public class IdGenereator
    {
        private int nextId;

        public IdGenereator(int startId = 0)
        {
            this.nextId = startId;
        }

        public int NextId()
        {
            return this.nextId++;
        }
    }
}
