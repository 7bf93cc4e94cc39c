/*
 * Polygon edge stored with (x1, y1) as its higher endpoint. It holds its x-per-unit-y slope w,
 * plus the current crossing x and active flag that the scanline fill updates.
 */
using System;



namespace GrExt
{
    public class Hrana : IComparable<Hrana>
    {
        public int x1, x2, y1, y2;
        public float w, x;
        public bool isused;

        /// <summary>
        /// Swapping to make y1 &gt;= y2 leaves w unchanged; w is infinite for horizontal edges.
        /// </summary>
        public Hrana(int x1, int y1, int x2, int y2)
        {

            if (y1 < y2)
            {
                this.x1 = x2;
                this.x2 = x1;
                this.y1 = y2;
                this.y2 = y1;
            }
            else
            {
                this.x1 = x1;
                this.x2 = x2;
                this.y1 = y1;
                this.y2 = y2;
            }

            w = (float)(x2 - x1) / (y2 - y1);
            isused = false;
        }
        #region IComparable<Hrana> Members

        /// <summary>
        /// Order: descending y1, then ascending x1, then descending w.
        /// </summary>
        public int CompareTo(Hrana other)
        {
            if (y1 > other.y1)
            {
                return -1;
            }
            if (y1 < other.y1)
            {
                return 1;
            }
            if (x1 > other.x1)
            {
                return 1;
            }
            if (x1 < other.x1)
            {
                return -1;
            }
            if (w > other.w)
            {
                return -1;
            }
            if (w < other.w)
            {
                return 1;
            }
            return 0;
        }

        #endregion
    }
}
