namespace AlsaZo
{
    /// <summary>
    /// The element coordinate systems (Ks). Rows 0, 1 and 2 are the world directions of the
    /// element's L, W and T, in the row layout of CMat44; the translation is zero. Which axis
    /// carries L, W and T follows SizeToKs: Ks 1 L=X W=Y T=Z, 2 L=X W=Z T=Y, 3 L=Z W=Y T=X,
    /// 4 L=Z W=X T=Y, 5 L=Y W=Z T=X, 6 L=Y W=X T=Z. Each is a right-handed rotation; 11 and 13
    /// are 1 and 3 turned half a turn about Z (X to the left).
    /// </summary>
    public class Matrix4x4
    {
        private readonly double[,] rows;

        private Matrix4x4(double[,] rows)
        {
            this.rows = rows;
        }

        public static readonly Matrix4x4 Ks1 = new Matrix4x4(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } });
        public static readonly Matrix4x4 Ks2 = new Matrix4x4(new double[,] { { 1, 0, 0 }, { 0, 0, 1 }, { 0, -1, 0 } });
        public static readonly Matrix4x4 Ks3 = new Matrix4x4(new double[,] { { 0, 0, 1 }, { 0, 1, 0 }, { -1, 0, 0 } });
        public static readonly Matrix4x4 Ks4 = new Matrix4x4(new double[,] { { 0, 0, 1 }, { 1, 0, 0 }, { 0, 1, 0 } });
        public static readonly Matrix4x4 Ks5 = new Matrix4x4(new double[,] { { 0, 1, 0 }, { 0, 0, 1 }, { 1, 0, 0 } });
        public static readonly Matrix4x4 Ks6 = new Matrix4x4(new double[,] { { 0, 1, 0 }, { -1, 0, 0 }, { 0, 0, 1 } });
        public static readonly Matrix4x4 Ks11 = new Matrix4x4(new double[,] { { -1, 0, 0 }, { 0, -1, 0 }, { 0, 0, 1 } });
        public static readonly Matrix4x4 Ks13 = new Matrix4x4(new double[,] { { 0, 0, 1 }, { 0, -1, 0 }, { 1, 0, 0 } });

        /// <summary>
        /// A new matrix for coordinate system ks; any other number gives Ks 1.
        /// </summary>
        public static CMat44 GetKs(int ks)
        {
            switch (ks)
            {
                case 2: return Ks2;
                case 3: return Ks3;
                case 4: return Ks4;
                case 5: return Ks5;
                case 6: return Ks6;
                case 11: return Ks11;
                case 13: return Ks13;
                default: return Ks1;
            }
        }

        /// <summary>
        /// A new CMat44 each time, so the caller may move or rotate it.
        /// </summary>
        public static implicit operator CMat44(Matrix4x4 m)
        {
            CMat44 mat = new CMat44();
            for (int row = 0; row < 3; row++)
                for (int col = 0; col < 3; col++)
                    mat.mat[row, col] = m.rows[row, col];
            return mat;
        }
    }
}
