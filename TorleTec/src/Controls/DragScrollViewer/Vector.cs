/*
 * A mutable two-dimensional vector that supports a length and scaling by a number.
 */
using System;

namespace TorleTec.Controls.DragScrollViewer
{
    internal class Vector
    {
        #region Constructor

        public Vector(double x, double y)
        {
            X = x;
            Y = y;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Euclidean length, for example (3, 4) gives 5.
        /// </summary>
        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }

        #endregion

        #region Operator Overload

        /// <summary>
        /// Returns a new vector and leaves the original unchanged, for example (1, -2) * 3 gives
        /// (3, -6).
        /// </summary>
        public static Vector operator *(Vector vector, double scalar)
        {
            return new Vector(vector.X * scalar, vector.Y * scalar);
        }

        #endregion

        #region Properties

        public double X { get; set; }

        public double Y { get; set; }

        #endregion
    }
}
