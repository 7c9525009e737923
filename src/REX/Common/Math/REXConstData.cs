/*
 * Shared angle constants and conversions between radians and whole degrees; ToDeg rounds to the
 * nearest degree, so 0.5 rad gives 29.
 */
using System;


namespace REX.Common.Math
{
    internal static class REXConstData
    {
        public const double pi = 3.141592653589793;
        public const double Epsilon = 0.00001;
        public const double DegToRad = 0.017453292519943295;
        public const double RadToDeg = 57.29577951308232;

        public static int ToDeg(double a)
        {
            return (int)System.Math.Round(a * RadToDeg);
        }

        public static double ToRad(int a)
        {
            return a * DegToRad;
        }
    }
}
