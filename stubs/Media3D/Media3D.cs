// Stand-in for WPF's System.Windows.Media.Media3D (PresentationCore), which Mono does not ship.
// Only the members the plug-in calls, with WPF's semantics: row vectors (point * matrix),
// a default Matrix3D is the identity, Rotate/Translate/Scale append to the matrix, angles in degrees.
using System;

namespace System.Windows.Media.Media3D
{
    public struct Point3D
    {
        public double X, Y, Z;

        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator +(Point3D p, Vector3D v) => new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3D operator -(Point3D p, Vector3D v) => new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Point3D operator *(Point3D p, Matrix3D m) => m.Transform(p);
    }

    public struct Vector3D
    {
        public double X, Y, Z;

        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        public void Normalize()
        {
            double l = Length;
            X /= l; Y /= l; Z /= l;
        }

        public static Vector3D CrossProduct(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static double DotProduct(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>Angle between two vectors in degrees (0..180).</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            a.Normalize(); b.Normalize();
            double cos = Math.Max(-1.0, Math.Min(1.0, DotProduct(a, b)));
            return Math.Acos(cos) * 180.0 / Math.PI;
        }

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static Vector3D operator *(Vector3D a, double s) => new Vector3D(a.X * s, a.Y * s, a.Z * s);
        public static Vector3D operator *(double s, Vector3D a) => a * s;
        public static Vector3D operator /(Vector3D a, double s) => new Vector3D(a.X / s, a.Y / s, a.Z / s);
        public static Vector3D operator *(Vector3D v, Matrix3D m) => m.Transform(v);
        public static Point3D operator +(Vector3D v, Point3D p) => p + v;
    }

    /// <summary>
    /// default(Quaternion) has W 0 in this stub, while WPF's default Quaternion is the identity
    /// with W 1. RotationMatrix still turns all-zero components into the identity: M11 = 1 - 2(0 +
    /// 0) = 1, and every off-diagonal term is 0.
    /// </summary>
    public struct Quaternion
    {
        public double X, Y, Z, W;

        /// <summary>Rotation of angleInDegrees about axis.</summary>
        public Quaternion(Vector3D axisOfRotation, double angleInDegrees)
        {
            // A zero axis makes every component NaN here, since Normalize divides 0 by 0. WPF's
            // constructor throws InvalidOperationException for a zero axis.
            axisOfRotation.Normalize();
            double half = angleInDegrees * Math.PI / 360.0;
            double s = Math.Sin(half);
            X = axisOfRotation.X * s; Y = axisOfRotation.Y * s; Z = axisOfRotation.Z * s; W = Math.Cos(half);
        }
    }

    public struct Matrix3D
    {
        // Diagonal elements are stored less one, so that default(Matrix3D) is the identity, as in WPF.
        double d11, d22, d33, d44;
        public double M12, M13, M14, M21, M23, M24, M31, M32, M34, OffsetX, OffsetY, OffsetZ;

        public Matrix3D(double m11, double m12, double m13, double m14, double m21, double m22, double m23, double m24,
                        double m31, double m32, double m33, double m34, double offsetX, double offsetY, double offsetZ, double m44)
        {
            d11 = m11 - 1; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; d22 = m22 - 1; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; d33 = m33 - 1; M34 = m34;
            OffsetX = offsetX; OffsetY = offsetY; OffsetZ = offsetZ; d44 = m44 - 1;
        }

        public double M11 { get => d11 + 1; set => d11 = value - 1; }
        public double M22 { get => d22 + 1; set => d22 = value - 1; }
        public double M33 { get => d33 + 1; set => d33 = value - 1; }
        public double M44 { get => d44 + 1; set => d44 = value - 1; }

        public void SetIdentity() => this = new Matrix3D();

        double[] ToArray() => new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, OffsetX, OffsetY, OffsetZ, M44 };
        static Matrix3D FromArray(double[] a) => new Matrix3D(a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15]);

        public static Matrix3D operator *(Matrix3D a, Matrix3D b)
        {
            double[] x = a.ToArray(), y = b.ToArray(), r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i * 4 + j] += x[i * 4 + k] * y[k * 4 + j];
            return FromArray(r);
        }


        void Append(Matrix3D m) => this = this * m;

        public void Rotate(Quaternion q) => Append(RotationMatrix(q));

        public void Translate(Vector3D v)
        {
            Matrix3D t = new Matrix3D();
            t.OffsetX = v.X; t.OffsetY = v.Y; t.OffsetZ = v.Z;
            Append(t);
        }

        public void Scale(Vector3D s) => Append(ScaleMatrix(s));

        public void ScaleAt(Vector3D s, Point3D center)
        {
            Translate(new Vector3D(-center.X, -center.Y, -center.Z));
            Scale(s);
            Translate(new Vector3D(center.X, center.Y, center.Z));
        }

        static Matrix3D ScaleMatrix(Vector3D s)
        {
            Matrix3D m = new Matrix3D();
            m.M11 = s.X; m.M22 = s.Y; m.M33 = s.Z;
            return m;
        }

        static Matrix3D RotationMatrix(Quaternion q)
        {
            double x = q.X, y = q.Y, z = q.Z, w = q.W;
            Matrix3D m = new Matrix3D();
            m.M11 = 1 - 2 * (y * y + z * z); m.M12 = 2 * (x * y + w * z); m.M13 = 2 * (x * z - w * y);
            m.M21 = 2 * (x * y - w * z); m.M22 = 1 - 2 * (x * x + z * z); m.M23 = 2 * (y * z + w * x);
            m.M31 = 2 * (x * z + w * y); m.M32 = 2 * (y * z - w * x); m.M33 = 1 - 2 * (x * x + y * y);
            return m;
        }

        public Point3D Transform(Point3D p)
        {
            double x = p.X * M11 + p.Y * M21 + p.Z * M31 + OffsetX;
            double y = p.X * M12 + p.Y * M22 + p.Z * M32 + OffsetY;
            double z = p.X * M13 + p.Y * M23 + p.Z * M33 + OffsetZ;
            double w = p.X * M14 + p.Y * M24 + p.Z * M34 + M44;
            return w == 1 ? new Point3D(x, y, z) : new Point3D(x / w, y / w, z / w);
        }

        public Vector3D Transform(Vector3D v) =>
            new Vector3D(v.X * M11 + v.Y * M21 + v.Z * M31, v.X * M12 + v.Y * M22 + v.Z * M32, v.X * M13 + v.Y * M23 + v.Z * M33);




        // Adjugate (transposed cofactor matrix) of a 4x4 matrix stored row by row.
        static double[] Cofactors(double[] m)
        {
            double[] inv = new double[16];
            inv[0] = m[5] * m[10] * m[15] - m[5] * m[11] * m[14] - m[9] * m[6] * m[15] + m[9] * m[7] * m[14] + m[13] * m[6] * m[11] - m[13] * m[7] * m[10];
            inv[4] = -m[4] * m[10] * m[15] + m[4] * m[11] * m[14] + m[8] * m[6] * m[15] - m[8] * m[7] * m[14] - m[12] * m[6] * m[11] + m[12] * m[7] * m[10];
            inv[8] = m[4] * m[9] * m[15] - m[4] * m[11] * m[13] - m[8] * m[5] * m[15] + m[8] * m[7] * m[13] + m[12] * m[5] * m[11] - m[12] * m[7] * m[9];
            inv[12] = -m[4] * m[9] * m[14] + m[4] * m[10] * m[13] + m[8] * m[5] * m[14] - m[8] * m[6] * m[13] - m[12] * m[5] * m[10] + m[12] * m[6] * m[9];
            inv[1] = -m[1] * m[10] * m[15] + m[1] * m[11] * m[14] + m[9] * m[2] * m[15] - m[9] * m[3] * m[14] - m[13] * m[2] * m[11] + m[13] * m[3] * m[10];
            inv[5] = m[0] * m[10] * m[15] - m[0] * m[11] * m[14] - m[8] * m[2] * m[15] + m[8] * m[3] * m[14] + m[12] * m[2] * m[11] - m[12] * m[3] * m[10];
            inv[9] = -m[0] * m[9] * m[15] + m[0] * m[11] * m[13] + m[8] * m[1] * m[15] - m[8] * m[3] * m[13] - m[12] * m[1] * m[11] + m[12] * m[3] * m[9];
            inv[13] = m[0] * m[9] * m[14] - m[0] * m[10] * m[13] - m[8] * m[1] * m[14] + m[8] * m[2] * m[13] + m[12] * m[1] * m[10] - m[12] * m[2] * m[9];
            inv[2] = m[1] * m[6] * m[15] - m[1] * m[7] * m[14] - m[5] * m[2] * m[15] + m[5] * m[3] * m[14] + m[13] * m[2] * m[7] - m[13] * m[3] * m[6];
            inv[6] = -m[0] * m[6] * m[15] + m[0] * m[7] * m[14] + m[4] * m[2] * m[15] - m[4] * m[3] * m[14] - m[12] * m[2] * m[7] + m[12] * m[3] * m[6];
            inv[10] = m[0] * m[5] * m[15] - m[0] * m[7] * m[13] - m[4] * m[1] * m[15] + m[4] * m[3] * m[13] + m[12] * m[1] * m[7] - m[12] * m[3] * m[5];
            inv[14] = -m[0] * m[5] * m[14] + m[0] * m[6] * m[13] + m[4] * m[1] * m[14] - m[4] * m[2] * m[13] - m[12] * m[1] * m[6] + m[12] * m[2] * m[5];
            inv[3] = -m[1] * m[6] * m[11] + m[1] * m[7] * m[10] + m[5] * m[2] * m[11] - m[5] * m[3] * m[10] - m[9] * m[2] * m[7] + m[9] * m[3] * m[6];
            inv[7] = m[0] * m[6] * m[11] - m[0] * m[7] * m[10] - m[4] * m[2] * m[11] + m[4] * m[3] * m[10] + m[8] * m[2] * m[7] - m[8] * m[3] * m[6];
            inv[11] = -m[0] * m[5] * m[11] + m[0] * m[7] * m[9] + m[4] * m[1] * m[11] - m[4] * m[3] * m[9] - m[8] * m[1] * m[7] + m[8] * m[3] * m[5];
            inv[15] = m[0] * m[5] * m[10] - m[0] * m[6] * m[9] - m[4] * m[1] * m[10] + m[4] * m[2] * m[9] + m[8] * m[1] * m[6] - m[8] * m[2] * m[5];
            return inv;
        }

        public void Invert()
        {
            double[] m = ToArray(), inv = Cofactors(m);
            double det = m[0] * inv[0] + m[1] * inv[4] + m[2] * inv[8] + m[3] * inv[12];
            if (det == 0) throw new InvalidOperationException("Matrix is not invertible.");
            for (int i = 0; i < 16; i++) inv[i] /= det;
            this = FromArray(inv);
        }
    }
}
