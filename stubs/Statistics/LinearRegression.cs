// Stand-in for the outside library's Statistics.LinearRegression, which no registry serves:
// the members the calculator calls; the weighted fit is MathNet.Numerics'.
using System;

namespace Statistics
{
    public class LinearRegression
    {
        /// <summary>
        /// Coefficients of the last successful Regress, one per row of x.
        /// </summary>
        public double[] C { get; private set; }

        /// <summary>
        /// Weighted least squares of y on the rows of x (x[variable, observation]); false when
        /// the system is singular.
        /// </summary>
        public bool Regress(double[] y, double[,] x, double[] w)
        {
            int vars = x.GetLength(0);
            double[][] rows = new double[y.Length][];
            for (int j = 0; j < y.Length; j++)
            {
                rows[j] = new double[vars];
                for (int k = 0; k < vars; k++)
                    rows[j][k] = x[k, j];
            }
            try
            {
                double[] c = MathNet.Numerics.LinearRegression.WeightedRegression.Weighted(rows, y, w, false);
                foreach (double v in c)
                {
                    if (double.IsNaN(v) || double.IsInfinity(v))
                        return false;
                }
                C = c;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
