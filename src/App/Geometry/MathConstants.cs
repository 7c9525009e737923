/*
 * Holds angle conversion factors and a tolerance. RadiansToDegrees rounds to a whole degree, so
 * 0.5 rad (28.65°) gives 29; DegreesToRadians accepts only whole degrees.
 */
using System;

namespace App.Geometry
{
    internal static class MathConstants
    {
        public const double Pi = 3.141592653589793;
        public const double Tolerance = 1e-05;
        public const double DegreesToRadiansFactor = 0.017453292519943295;
        public const double RadiansToDegreesFactor = 57.29577951308232;

        public static int RadiansToDegrees(double rad)
        {
            return (int)System.Math.Round(rad * RadiansToDegreesFactor);
        }
        public static double DegreesToRadians(int deg)
        {
            return deg * DegreesToRadiansFactor;
        }
    }
}
