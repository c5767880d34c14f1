/*
 * Tracks which integer indices belong to the same group, as a weighted union-find structure.
 * Indices run from 0 to indexCount - 1. MakeUnion merges the groups of two indices and Connected
 * asks whether two indices share a root.
 */
namespace PDNAnalyzer.Common
{
    class ConnectionFinder
    {
        /// <summary>
        /// Holds each index's parent. An index whose entry equals itself is a root.
        /// </summary>
        private int[] ids;
        /// <summary>
        /// Holds the group size. It stays accurate only at root indices, because only roots receive
        /// sizes in MakeUnion.
        /// </summary>
        private int[] weight;

        public ConnectionFinder(int indexCount)
        {
            ids = new int[indexCount];
            for (int i = 0; i < indexCount; i++)
            {
                ids[i] = i;
            }
            weight = new int[indexCount];
            for (int i = 0; i < indexCount; i++)
            {
                weight[i] = 1;
            }
        }

        //trèo cây
        private int Root(int p)
        {
            for (; (p != ids[p]); p = ids[p])
            {
                // Path halving: each visited node is relinked to its grandparent on the way up.
                // Example: with ids [0,0,1,2], Root(3) sets ids[3]=1 and then ids[1]=0, and
                // returns 0.
                ids[p] = ids[ids[p]];
            }
            return p;
        }
        //đấu cây con p vào cây con q
        public void MakeUnion(int p, int q)
        {
            int rootP = Root(p);
            int rootQ = Root(q);

            if (rootP == rootQ) return;

            // The smaller tree is hung under the larger one, which keeps trees shallow. On equal
            // sizes q's root goes under p's root.
            if (weight[rootP] < weight[rootQ])
            {
                ids[rootP] = rootQ;
                weight[rootQ] += weight[rootP];
            }
            else
            {
                ids[rootQ] = rootP;
                weight[rootP] += weight[rootQ];
            }
        }
        //kiểm tra xem p và q có cùng một cây không
        public bool Connected(int p, int q)
        {
            return Root(p) == Root(q);
        }
    }
}
