// Stand-in for the outside library's Approximation.LinearLeastSquares, which no registry
// serves: the members the calculator calls; the fit is MathNet.Numerics' least squares.
using System;
using System.Collections.Generic;

namespace Approximation
{
    public class LinearLeastSquares
    {
        /// <summary>
        /// y = b1 * x + b0.
        /// </summary>
        public struct Parameters
        {
            public double b0;
            public double b1;
        }

        public Parameters Get(List<double> x, List<double> y)
        {
            var line = MathNet.Numerics.Fit.Line(x.ToArray(), y.ToArray());
            return new Parameters { b0 = line.A, b1 = line.B };
        }
    }
}
