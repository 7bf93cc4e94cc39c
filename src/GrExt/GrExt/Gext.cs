/*
 * Extension methods on GDI+ Graphics draw a cross marker, Bresenham lines, midpoint circles,
 * Bézier and uniform cubic B-spline curves, and filled polygons. Polygons pass through two
 * methods. GEDrawPoly reads edges from a text file, draws their outline and returns them sorted as
 * Hrana objects. GEScanlineFillPoly fills those edges with horizontal spans, using each edge's
 * mutable x and isused fields as its scan state. Two static properties report the assembly's build
 * version and title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GrExt
{
    public static class Gext
    {
        #region Metody pre X

        /// <summary>
        /// Orders edges by their current scanline intersection x, ascending, so that neighbouring
        /// entries in the active list form left/right pairs.
        /// </summary>
        private static int CompareByX(Hrana h1, Hrana h2)
        {
            if (h1.x > h2.x)
            {
                return 1;
            }
            if (h1.x < h2.x)
            {
                return -1;
            }
            return 0;
        }

        #endregion

        /// <summary>
        /// Draws a black X centred at (x1, y1) whose two diagonals reach n pixels out along both
        /// axes.
        /// </summary>
        public static void GEKresliKriz(this Graphics gr, int x1, int y1, int n)
        {
            gr.DrawLine(new Pen(Color.Black), x1 - n, y1 - n, x1 + n, y1 + n);
            gr.DrawLine(new Pen(Color.Black), x1 + n, y1 - n, x1 - n, y1 + n);
        }
        /// <summary>
        /// Fills the polygon bounded by the given edges with kol, one row at a time, then strokes
        /// every edge, horizontal ones included, in black. The x and isused fields of each Hrana
        /// are overwritten during the scan.
        /// </summary>
        public static void GEScanlineFillPoly(this Graphics g, Color kol, Hrana[] hrany)
        {
            try
            {
                #region Skratene hrany
                // skratene keeps only the edges that can cross a scanline; aktualne is the active
                // edge list for the current row.
                List<Hrana> skratene = new List<Hrana>();
                List<Hrana> aktualne = new List<Hrana>();
                Pen pero = new Pen(kol);
                Pen peroc = new Pen(Color.Black);
                int max_y, min_y;
                // The bounds start from the first edge's upper and lower y; an empty array throws
                // here and is reported by the catch below.
                max_y = hrany[0].y1;
                min_y = hrany[0].y2;
                foreach (Hrana jedna in hrany)
                {
                    // For a horizontal edge dy is 0, so w is infinite and 1 / w is 0, and the edge
                    // is left out because it has no single crossing x.
                    if ((1 / (jedna.w)) != 0)
                    {
                        jedna.isused = false;
                        skratene.Add(jedna);
                        if (jedna.y1 > max_y)
                        {
                            max_y = jedna.y1;
                        }
                        if (jedna.y2 < min_y)
                        {
                            min_y = jedna.y2;
                        }
                    }
                }
                #endregion
                int i, j;
                // Rows run from the lowest lower endpoint to max_y - 1, so the row y = max_y gets
                // no span.
                for (i = min_y; i < max_y; i++)
                {
                    foreach (Hrana jedna in skratene)
                    {
                        // An edge joins only while the row lies in the half-open range (y2, y1],
                        // so a vertex shared by one edge below and one above is counted once.
                        if (jedna.y1 >= i && jedna.y2 < i && jedna.isused == false)
                        {
                            jedna.isused = true;
                            // x = x1 + w * (i - y1); for edge (10,20)-(0,0), w = 0.5, so at row 8
                            // x = 10 + 0.5 * (8 - 20) = 4.
                            jedna.x = jedna.w * i - jedna.w * jedna.y1 + jedna.x1;
                            aktualne.Add(jedna);
                            aktualne.Sort(CompareByX);
                        }
                    }
                    // Walking backwards keeps RemoveAt from shifting entries not yet visited;
                    // edges whose top y1 is below the row leave the list with isused cleared.
                    for (j = (aktualne.Count - 1); j > -1; j--)
                    {
                        if (aktualne[j].y1 < i)
                        {
                            aktualne[j].isused = false;
                            aktualne.RemoveAt(j);
                        }
                        else
                        {
                            aktualne[j].x = aktualne[j].w * i - aktualne[j].w * aktualne[j].y1 + aktualne[j].x1;
                        }
                    }
                    aktualne.Sort(CompareByX);
                    // The sorted crossings are filled pairwise from left to right; an odd count
                    // makes j + 1 run past the list, and that exception is replaced in the catch.
                    for (j = 0; j < aktualne.Count; j += 2)
                    {
                        aktualne[j].x = aktualne[j].w * i - aktualne[j].w * aktualne[j].y1 + aktualne[j].x1;
                        aktualne[j + 1].x = aktualne[j + 1].w * i - aktualne[j + 1].w * aktualne[j + 1].y1 + aktualne[j + 1].x1;
                        g.DrawLine(pero, aktualne[j].x, i, aktualne[j + 1].x, i);
                    }

                }
                // The outline is drawn after the fill, so the black edges stay visible on top.
                foreach (Hrana jedna in hrany)
                {
                    g.DrawLine(peroc, jedna.x1, jedna.y1, jedna.x2, jedna.y2);
                }
            }
            catch
            {
                // Any failure, from an empty array to an odd crossing count, is rethrown as a
                // plain Exception without the original as inner exception.
                throw new Exception("Hrany neboli usporiadané alebo netvoria polygón");
            }

        }
        
        /// <summary>
        /// Reads a file whose first line is the edge count n, followed by n lines of four
        /// space-separated integers x1 y1 x2 y2. Draws each edge with kol and returns the edges
        /// sorted for GEScanlineFillPoly.
        /// </summary>
        public static Hrana[] GEDrawPoly(this Graphics g, string path, Color kol)
        {
            List<Hrana> hrany = new List<Hrana>();
            Pen pero = new Pen(kol);
            // The reader is opened outside the try, so a missing file surfaces as the framework's
            // own exception; once the reader is open, finally closes it on every path.
            StreamReader sr = new StreamReader(path);
            int n;
            string st;
            Hrana[] vstup;
            try
            {
                n = Convert.ToInt32(sr.ReadLine());

                for (int i = 0; i < n; i++)
                {
                    st = sr.ReadLine();
                    // Fields after the fourth are ignored; fewer fields, non-numeric text, or
                    // fewer than n lines (ReadLine returns null) all throw and are reported as an
                    // unsupported file.
                    hrany.Add(new Hrana(Convert.ToInt32(st.Split(' ')[0]), Convert.ToInt32(st.Split(' ')[1]),
                        Convert.ToInt32(st.Split(' ')[2]), Convert.ToInt32(st.Split(' ')[3])));
                }

                foreach (Hrana jedna in hrany)
                {
                    g.DrawLine(pero, jedna.x1, jedna.y1, jedna.x2, jedna.y2);
                }
                // Sorts by Hrana.CompareTo: higher upper endpoint first, then smaller x1, then
                // larger w.
                hrany.Sort();
                vstup = hrany.ToArray();
                return vstup;
            }
            catch
            {
                throw new Exception("Nepodporovaný typ súboru");

            }
            finally
            {
                sr.Close();
            }

        }
        /// <summary>
        /// Bresenham line from (x1, y1) to (x2, y2), drawn as 1x1 rectangles with integer error
        /// terms; the slope k selects exactly one of four branches.
        /// </summary>
        public static void GEKresliUsecku(this Graphics g, int x1, int y1, int x2, int y2, Color kol)
        {
            int a, b, c, x, y, t;

            int dx = x2 - x1;
            int dy = y2 - y1;
            // When dx = 0, k becomes an infinity that selects a steep branch; a zero-length
            // segment gives NaN, which matches no branch, so only the start pixel is drawn.
            float k = (float)dy / dx;
            SolidBrush stetec = new SolidBrush(kol);
            // Swapping endpoints when dx < 0 and dy <= 0 leaves dx positive and dy non-negative
            // for the positive-slope branches; k is unaffected because a swap keeps the slope.
            if (dx < 0 && dy <= 0)
            {
                t = x1;
                x1 = x2;
                x2 = t;
                t = y1;
                y1 = y2;
                y2 = t;
                dx = x2 - x1;
                dy = y2 - y1;
            }
            // A straight step adds a to error c and a diagonal step adds b. For (0,0)-(4,2): a =
            // 4, b = -4, c = 0, giving pixels (0,0), (1,0), (2,1), (3,1), (4,2).
            a = 2 * dy;
            b = a - 2 * dx;
            c = a - dx;

            x = x1;
            y = y1;
            g.FillRectangle(stetec, x, y, 1, 1);

            if (k <= 1 && k >= 0)
            {
                while (x < x2)
                {
                    x += 1;
                    if (c > 0)
                    {
                        y += 1;
                        c += b;
                    }
                    else
                    {
                        c += a;
                    }

                    g.FillRectangle(stetec, x, y, 1, 1);

                }
            }
            // For a steep positive slope the roles of x and y swap: y steps by one each time, and
            // x advances when c > 0.
            if (k > 1)
            {

                a = 2 * dx;
                b = a - 2 * dy;
                c = a - dy;
                while (y < y2)
                {
                    y += 1;
                    if (c > 0)
                    {
                        x += 1;
                        c += b;
                    }
                    else
                    {
                        c += a;
                    }

                    g.FillRectangle(stetec, x, y, 1, 1);
                }
            }
            // For a shallow negative slope the endpoints are swapped if needed so x increases, and
            // the start pixel is redrawn because x and y were set before the swap. dy is made
            // positive so the same error terms apply while y steps down.
            if (k >= -1 && k < 0)
            {
                if (dx < 0 && dy > 0)
                {
                    t = x1;
                    x1 = x2;
                    x2 = t;
                    t = y1;
                    y1 = y2;
                    y2 = t;
                    dx = x2 - x1;
                    dy = y2 - y1;
                    x = x1;
                    y = y1;
                    g.FillRectangle(stetec, x, y, 1, 1);
                }
                dy = Math.Abs(dy);
                a = 2 * dy;
                b = a - 2 * dx;
                c = a - dx;

                while (x < x2)
                {
                    x += 1;
                    if (c > 0)
                    {
                        y -= 1;
                        c += b;
                    }
                    else
                    {
                        c += a;
                    }
                    g.FillRectangle(stetec, x, y, 1, 1);
                }
            }
            // For a steep negative slope the endpoints are swapped if needed so y increases,
            // including vertical segments with dx = 0. x steps down whenever c goes positive.
            if (k < -1)
            {
                if (dx >= 0 && dy < 0)
                {
                    t = x1;
                    x1 = x2;
                    x2 = t;
                    t = y1;
                    y1 = y2;
                    y2 = t;
                    dx = x2 - x1;
                    dy = y2 - y1;
                    x = x1;
                    y = y1;
                    g.FillRectangle(stetec, x, y, 1, 1);
                }
                dx = Math.Abs(dx);
                a = 2 * dx;
                b = a - 2 * dy;
                c = a - dy;
                while (y < y2)
                {
                    y += 1;
                    if (c > 0)
                    {
                        x -= 1;
                        c += b;
                    }
                    else
                    {
                        c += a;
                    }
                    g.FillRectangle(stetec, x, y, 1, 1);
                }
            }



        }
        /// <summary>
        /// Midpoint circle around (x0, y0): one octant is traced from (0, radius) while x &lt;= y,
        /// and each point is mirrored into all eight octants.
        /// </summary>
        public static void GEKresliKruch(this Graphics g, int x0, int y0, int radius, Color kol)
        {
            int d, x, y, vi, ne;
            SolidBrush stetec = new SolidBrush(kol);

            // d is kept at four times its fractional form so it stays an integer; vi and ne, the
            // straight and diagonal increments, change by 8 per step.
            d = 5 - 4 * radius;
            x = 0;
            y = radius;
            ne = 8 * radius - 8;

            vi = 12;

            // Where x is 0 or x equals y, some of the eight mirrored pixels coincide and are drawn
            // twice.
            g.FillRectangle(stetec, x + x0, y + y0, 1, 1);
            g.FillRectangle(stetec, y + x0, x + y0, 1, 1);
            g.FillRectangle(stetec, y + x0, -x + y0, 1, 1);
            g.FillRectangle(stetec, x + x0, -y + y0, 1, 1);
            g.FillRectangle(stetec, -x + x0, -y + y0, 1, 1);
            g.FillRectangle(stetec, -y + x0, -x + y0, 1, 1);
            g.FillRectangle(stetec, -y + x0, x + y0, 1, 1);
            g.FillRectangle(stetec, -x + x0, y + y0, 1, 1);

            while (x <= y)
            {
                x += 1;
                vi += 8;
                if (d > 0)
                {
                    y -= 1;
                    ne -= 8;
                    d += vi - ne;
                }
                else
                {
                    d += vi;
                }
                g.FillRectangle(stetec, x + x0, y + y0, 1, 1);
                g.FillRectangle(stetec, y + x0, x + y0, 1, 1);
                g.FillRectangle(stetec, y + x0, -x + y0, 1, 1);
                g.FillRectangle(stetec, x + x0, -y + y0, 1, 1);
                g.FillRectangle(stetec, -x + x0, -y + y0, 1, 1);
                g.FillRectangle(stetec, -y + x0, -x + y0, 1, 1);
                g.FillRectangle(stetec, -y + x0, x + y0, 1, 1);
                g.FillRectangle(stetec, -x + x0, y + y0, 1, 1);
            }

        }


        /// <summary>
        /// Bézier curve of any degree: Bernstein weights over all control points are sampled at t =
        /// 0, 0.01, … while t &lt;= 1 and joined by straight segments. An empty array throws at
        /// pts[0].
        /// </summary>
        public static void GEBezier(this Graphics g, Point[] pts, Color kol)
       {
           float blendX = 0;
           float blendY = 0;
           // The polyline starts at the first control point, which equals the t = 0 sample, so the
           // first segment has zero length.
           float tempX = pts[0].X;
           float tempY = pts[0].Y;
           Pen pero = new Pen(kol);
           
                for (float i = 0; i <= 1; i += 0.01f) 
                {
                    for (int j = 0; j < pts.Length; j++) 
                    {
                        // For n points the weight is C(n-1, j) * t^j * (1-t)^(n-1-j); Math.Pow(0,
                        // 0) is 1, so t = 0 yields pts[0] exactly.
                        blendX += pts[j].X * CalcBinomial((pts.Length - 1), j) * (float)Math.Pow(i, j)
                                   * (float)Math.Pow(1 - i, (pts.Length - j - 1));
                        blendY += pts[j].Y * CalcBinomial((pts.Length - 1), j) * (float)Math.Pow(i, j)
                                   * (float)Math.Pow(1 - i, (pts.Length - j - 1));
                    }

                    g.DrawLine(pero, tempX, tempY, blendX, blendY);
                    tempX = blendX;
                    tempY = blendY;
                    blendX = 0;
                    blendY = 0;
                }
       }

        /// <summary>
        /// Computes C(possibilities, outcomes) as the product of (outcomes + i) / i; for (3, 1)
        /// that is 1*2/1 = 2, then 2*3/2 = 3. When outcomes equals possibilities the loop is empty
        /// and the result is 1.
        /// </summary>
        private static float CalcBinomial(float possibilities, float outcomes)
        {
            float vysledok = 1;
            for (float i = 1; i <= possibilities - outcomes; i++)
            {
                vysledok *= outcomes + i;
                vysledok /= i;
            }
            return vysledok;
        }

        /// <summary>
        /// Uniform cubic B-spline: each window of four consecutive control points is sampled at
        /// steps of 0.01 and joined by straight segments.
        /// </summary>
        public static void GECoons(this Graphics g, Point[] pts, Color kol)
        {
            
        
            Pen pero = new Pen(kol);
            int i;
            List<Point> vypocet = new List<Point>();
            // The first and last points are each stored four times. Because the four basis weights
            // sum to 1, the curve starts and ends exactly on them.
            for (i = 0; i < pts.Length; i++)
            {
                if (i == 0)
                {
                    vypocet.Add(pts[i]);
                    vypocet.Add(pts[i]);
                    vypocet.Add(pts[i]);
                }
                if (i == (pts.Length - 1))
                {
                    vypocet.Add(pts[i]);
                    vypocet.Add(pts[i]);
                    vypocet.Add(pts[i]);
                }
                vypocet.Add(pts[i]);
            }
            float blendX, blendY;
            float tempX = vypocet[0].X;
            float tempY = vypocet[0].Y;
            // n input points give n + 6 entries and n + 3 windows; an empty array throws at
            // vypocet[0].
            for (int j = 0; j < vypocet.Count - 3; j++)
            {
                for (float k = 0; k <= 1; k += 0.01f)
                {
                    // Points j..j+3 are weighted by (1-k)^3/6, (3k^3 - 6k^2 + 4)/6, (-3k^3 + 3k^2
                    // + 3k + 1)/6 and k^3/6.
                    blendX = (-1f / 6 * k * k * k + 0.5f * k * k - 0.5f * k + 1f / 6) * vypocet[j].X + (0.5f * k * k * k - k * k + 2f / 3) * vypocet[j + 1].X
                        + (-0.5f * k * k * k + 0.5f * k * k + 0.5f * k + 1f / 6) * vypocet[j + 2].X + (1f / 6 * k * k * k) * vypocet[j + 3].X;
                    blendY = (-1f / 6 * k * k * k + 0.5f * k * k - 0.5f * k + 1f / 6) * vypocet[j].Y + (0.5f * k * k * k - k * k + 2f / 3) * vypocet[j + 1].Y
                        + (-0.5f * k * k * k + 0.5f * k * k + 0.5f * k + 1f / 6) * vypocet[j + 2].Y + (1f / 6 * k * k * k) * vypocet[j + 3].Y;

                    g.DrawLine(pero, tempX, tempY, blendX, blendY);
                    tempX = blendX;
                    tempY = blendY;
                }
            }

        }
        /// <summary>
        /// Vráti reťazec obsahujúci verziu, dátum a čas kompilácie.
        /// </summary>
        public static string verzia
        {
            // Appends a build time and date decoded from the version. Build is read as a day count
            // from a fixed base date, and Revision as two-second units since midnight, the format
            // of auto-incremented versions.
            get
            {
                string a;
                a = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                DateTime d = new DateTime(2000, 1, 1);
                d = d.AddDays(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build);

                int h, m;
                // For Revision 30000: seconds 30000 % 30 * 2 = 0, minutes 1000 % 60 = 40, hours
                // 1000 / 60 % 24 = 16, giving 16:40:00.
                int s = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision % 30 * 2;
                m = ((System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision / 30) % 60);
                h = ((System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision / 30) / 60) % 24;
                // Only minutes and seconds are padded to two digits; hour, day and month are not.
                string ss = s.ToString(); if (ss.Length == 1) ss = "0" + ss;
                string mm = m.ToString(); if (mm.Length == 1) mm = "0" + mm;
                string ll = h + ":" + mm + ":" + ss;
                a = (a + " (build " + ll + " " + d.Day + "." + d.Month + "." + d.Year + ")");
                return a;
            }
        }
        /// <summary>
        /// Vráti názov zostavy.
        /// </summary>
        /// <returns>Reťazec string. Pokiaľ nie je nastavený atribút AssemblyTitle zostavy, vráti meno knižnice DLL.</returns>
        public static string AssemblyTitle
        {
            // Uses the first AssemblyTitle attribute when its text is non-empty, otherwise the
            // assembly file name without extension taken from CodeBase.
            get
            {
                object[] atributy = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                if (atributy.Length > 0)
                {
                    System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)atributy[0];
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        


    }
}
#region .NET 3.5 specific types

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declaring this attribute in the compiler-services namespace lets the C# compiler accept the
    /// this-parameter extension methods above when the referenced framework lacks it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ExtensionAttribute : Attribute
    {
    }
}
#endregion
