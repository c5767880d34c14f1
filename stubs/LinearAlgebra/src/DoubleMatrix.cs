// Stand-in for LinearAlgebra.Matricies.DoubleMatrix (outside library, not served): a square
// matrix of doubles. Its entries are addressed [column, row], as the callers write a
// placement's translation at [3, 0], [3, 1], [3, 2]; products, differences and inverses are the usual ones.
using System;

namespace LinearAlgebra.Matricies
{
    public class DoubleMatrix
    {
        private readonly double[,] values; // [row, column]

        public DoubleMatrix(int size)
        {
            values = new double[size, size];
        }

        public int Size => values.GetLength(0);

        public int RowCount => values.GetLength(0);

        public int ColumnCount => values.GetLength(1);

        public double this[int column, int row]
        {
            get => values[row, column];
            set => values[row, column] = value;
        }

        public static DoubleMatrix Identity(int size)
        {
            var m = new DoubleMatrix(size);
            for (int i = 0; i < size; i++)
            {
                m.values[i, i] = 1;
            }
            return m;
        }

        public static DoubleMatrix operator *(DoubleMatrix a, DoubleMatrix b)
        {
            int n = a.Size;
            var m = new DoubleMatrix(n);
            for (int r = 0; r < n; r++)
                for (int c = 0; c < n; c++)
                {
                    double s = 0;
                    for (int k = 0; k < n; k++)
                    {
                        s += a.values[r, k] * b.values[k, c];
                    }
                    m.values[r, c] = s;
                }
            return m;
        }

        public static DoubleMatrix operator -(DoubleMatrix a, DoubleMatrix b)
        {
            int n = a.Size;
            var m = new DoubleMatrix(n);
            for (int r = 0; r < n; r++)
                for (int c = 0; c < n; c++)
                {
                    m.values[r, c] = a.values[r, c] - b.values[r, c];
                }
            return m;
        }

        /// <summary>
        /// The inverse, by Gauss-Jordan elimination with partial pivoting; a singular matrix throws.
        /// </summary>
        public DoubleMatrix Inverse
        {
            get
            {
                int n = Size;
                var a = (double[,])values.Clone();
                var inv = Identity(n).values;
                for (int col = 0; col < n; col++)
                {
                    int pivot = col;
                    for (int r = col + 1; r < n; r++)
                        if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
                    if (Math.Abs(a[pivot, col]) < 1e-15)
                        throw new InvalidOperationException("The matrix is singular.");
                    for (int k = 0; k < n; k++)
                    {
                        (a[col, k], a[pivot, k]) = (a[pivot, k], a[col, k]);
                        (inv[col, k], inv[pivot, k]) = (inv[pivot, k], inv[col, k]);
                    }
                    double d = a[col, col];
                    for (int k = 0; k < n; k++) { a[col, k] /= d; inv[col, k] /= d; }
                    for (int r = 0; r < n; r++)
                    {
                        if (r == col) continue;
                        double f = a[r, col];
                        if (f == 0) continue;
                        for (int k = 0; k < n; k++) { a[r, k] -= f * a[col, k]; inv[r, k] -= f * inv[col, k]; }
                    }
                }
                var m = new DoubleMatrix(n);
                Array.Copy(inv, m.values, inv.Length);
                return m;
            }
        }
    }
}
