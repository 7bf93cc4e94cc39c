/*
 * xUnit tests for the GrExt drawing extensions, each drawing into a fresh 30×30 bitmap and then
 * probing single pixels. Kresli supplies the bitmap, Je checks an exact colour and Nastaveny
 * checks only that something was drawn. GEDrawPoly takes a file path, so NakresliPolygon writes
 * the polygon to a temporary file first. The tests check the cross, line, circle, polygon edges
 * and errors, scanline fill, Bézier and Coons sample points, and the version and title strings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GrExt;
using Xunit;

public class GextTests
{
    /// <summary>
    /// A new Bitmap is 32-bit ARGB with every pixel zero, so untouched pixels have alpha 0. The
    /// Graphics is disposed before returning, and the caller must dispose the bitmap.
    /// </summary>
    private static Bitmap Kresli(Action<Graphics> kreslenie)
    {
        Bitmap bmp = new Bitmap(30, 30);
        using (Graphics g = Graphics.FromImage(bmp))
            kreslenie(g);
        return bmp;
    }

    /// <summary>
    /// Compares with ToArgb because Color equality also compares names, so a named Color.Red would
    /// never equal the unnamed colour GetPixel returns.
    /// </summary>
    private static bool Je(Bitmap bmp, int x, int y, Color kol) => bmp.GetPixel(x, y).ToArgb() == kol.ToArgb();

    private static bool Nastaveny(Bitmap bmp, int x, int y) => bmp.GetPixel(x, y).A != 0;

    // Predvolene konkávny polygón s výrezom zdola: vrchol výrezu je (10,8).
    private static Hrana[] NakresliPolygon(Graphics g, string obsah = "5\n2 2 18 2\n18 2 18 18\n18 18 10 8\n10 8 2 18\n2 18 2 2\n")
    {
        // The finally deletes the file even when GEDrawPoly throws, as in the unsupported-file
        // case.
        string subor = Path.GetTempFileName();
        File.WriteAllText(subor, obsah);
        try { return g.GEDrawPoly(subor, Color.Red); }
        finally { File.Delete(subor); }
    }

    [Fact]
    public void GEKresliKriz_ObeUhlopriecky()
    {
        // No colour is passed, yet every pixel on both diagonals from −5 to +5 must be black.
        using (Bitmap bmp = Kresli(g => g.GEKresliKriz(10, 10, 5)))
            for (int i = -5; i <= 5; i++)
            {
                Assert.True(Je(bmp, 10 + i, 10 + i, Color.Black));
                Assert.True(Je(bmp, 10 + i, 10 - i, Color.Black));
            }
    }

    [Theory]
    [InlineData(2, 5, 12, 5)]
    [InlineData(12, 5, 2, 5)]
    [InlineData(5, 2, 5, 12)]
    [InlineData(5, 12, 5, 2)]
    [InlineData(2, 2, 10, 10)]
    [InlineData(10, 10, 2, 2)]
    [InlineData(2, 10, 10, 2)]
    [InlineData(10, 2, 2, 10)]
    [InlineData(2, 4, 12, 8)]
    [InlineData(12, 6, 2, 10)]
    [InlineData(4, 2, 8, 12)]
    [InlineData(2, 12, 6, 2)]
    [InlineData(7, 7, 7, 7)]
    public void GEKresliUsecku_KazdyPixelOdKoncaPoKoniec(int x1, int y1, int x2, int y2)
    {
        using (Bitmap bmp = Kresli(g => g.GEKresliUsecku(x1, y1, x2, y2, Color.Red)))
        {
            Assert.True(Je(bmp, x1, y1, Color.Red));
            Assert.True(Je(bmp, x2, y2, Color.Red));
            int pocet = 0;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                    if (Nastaveny(bmp, x, y)) pocet++;
            // A gap-free line covers max(|dx|,|dy|)+1 pixels, one per step on the major axis. For
            // example, (2,4)-(12,8) gives 11 pixels and (7,7)-(7,7) gives 1, so any extra or
            // missing pixel fails.
            Assert.Equal(Math.Max(Math.Abs(x2 - x1), Math.Abs(y2 - y1)) + 1, pocet);
        }
    }

    [Fact]
    public void GEKresliKruch_BodyNaOsiach()
    {
        using (Bitmap bmp = Kresli(g => g.GEKresliKruch(15, 15, 8, Color.Red)))
        {
            // With radius 8 around (15,15), the axis points are 7 and 23. The centre must stay
            // empty, so only the outline is drawn.
            Assert.True(Je(bmp, 23, 15, Color.Red));
            Assert.True(Je(bmp, 7, 15, Color.Red));
            Assert.True(Je(bmp, 15, 23, Color.Red));
            Assert.True(Je(bmp, 15, 7, Color.Red));
            Assert.False(Nastaveny(bmp, 15, 15));
        }
    }

    [Fact]
    public void GEDrawPoly_KresliAVratiUsporiadaneHrany()
    {
        Hrana[] hrany = null;
        using (Bitmap bmp = Kresli(g => hrany = NakresliPolygon(g)))
        {
            Assert.True(Je(bmp, 10, 2, Color.Red));
            Assert.True(Je(bmp, 18, 10, Color.Red));
            Assert.True(Je(bmp, 10, 8, Color.Red));
            Assert.False(Nastaveny(bmp, 10, 5));
        }
        // Each edge is expected with its larger-y endpoint first, e.g. input 18 2 18 18 becomes 18
        // 18 18 2. Edges with y1 = 18 come before the horizontal top edge, and among them left
        // before right.
        Assert.Equal(new[] { "2 18 2 2", "2 18 10 8", "18 18 10 8", "18 18 18 2", "2 2 18 2" },
            hrany.Select(h => h.x1 + " " + h.y1 + " " + h.x2 + " " + h.y2));

        // A first line that is a word rather than the edge count, like the 5 above, must throw
        // this exact message.
        Exception e = Assert.Throws<Exception>(() => Kresli(g => NakresliPolygon(g, "hrany\n1 2 3 4\n")));
        Assert.Equal("Nepodporovaný typ súboru", e.Message);
    }

    [Fact]
    public void GEScanlineFillPoly_VyplniVnutroOkremVyrezu()
    {
        using (Bitmap bmp = Kresli(g => g.GEScanlineFillPoly(Color.Red, NakresliPolygon(g))))
        {
            // (10,4) lies above the notch apex (10,8) and is filled, (10,15) lies inside the notch
            // and (25,10) outside the polygon. Boundary pixels end up black rather than the red
            // outline colour.
            Assert.True(Je(bmp, 10, 4, Color.Red));
            Assert.True(Je(bmp, 3, 15, Color.Red));
            Assert.True(Je(bmp, 17, 15, Color.Red));
            Assert.False(Nastaveny(bmp, 10, 15));
            Assert.False(Nastaveny(bmp, 25, 10));
            Assert.True(Je(bmp, 2, 10, Color.Black));
            Assert.True(Je(bmp, 18, 10, Color.Black));
            Assert.True(Je(bmp, 10, 8, Color.Black));
        }

        // Štrbina medzi hranami (5,10)-(15,11) a (6,9)-(22,11): v riadku 11 zostane prázdna.
        using (Bitmap bmp = Kresli(g => g.GEScanlineFillPoly(Color.Red, NakresliPolygon(g,
            "10\n2 2 28 2\n28 2 28 28\n28 28 22 28\n22 28 22 11\n22 11 6 9\n6 9 5 10\n5 10 15 11\n15 11 15 28\n15 28 2 28\n2 28 2 2\n"))))
        {
            // Row 11 between the two slanted edges must stay unset, while the region right of x =
            // 22 is filled.
            Assert.False(Nastaveny(bmp, 16, 11));
            Assert.True(Je(bmp, 25, 11, Color.Red));
        }

        // Skip(1) drops the first sorted edge, so the remaining edges no longer close.
        Exception e = Assert.Throws<Exception>(() => Kresli(g => g.GEScanlineFillPoly(Color.Red, NakresliPolygon(g).Skip(1).ToArray())));
        Assert.Equal("Hrany neboli usporiadané alebo netvoria polygón", e.Message);
    }

    [Fact]
    public void GEBezier_GECoons_ZaciatokStredKoniec()
    {
        // Bézier v t = 0,5: 0,25·(2,2) + 0,5·(10,26) + 0,25·(26,2) = (12,14).
        using (Bitmap bmp = Kresli(g => g.GEBezier(new[] { new Point(2, 2), new Point(10, 26), new Point(26, 2) }, Color.Red)))
        {
            Assert.True(Je(bmp, 2, 2, Color.Red));
            Assert.True(Je(bmp, 12, 14, Color.Red));
        }
        // Coons v strede (k = 0 úseku s bodmi p0, p1, p2): (p0 + 4·p1 + p2) / 6 = (14,18).
        using (Bitmap bmp = Kresli(g => g.GECoons(new[] { new Point(2, 2), new Point(14, 26), new Point(26, 2) }, Color.Red)))
        {
            Assert.True(Je(bmp, 2, 2, Color.Red));
            Assert.True(Je(bmp, 14, 18, Color.Red));
            Assert.True(Je(bmp, 26, 2, Color.Red));
        }
    }

    [Fact]
    public void Verzia_DatumZostavenia_AssemblyTitle()
    {
        DateTime d = File.GetLastWriteTime(typeof(Gext).Assembly.Location);
        // The expected suffix is the assembly file's last-write day, month and year, unpadded and
        // followed by ")".
        Assert.EndsWith(" " + d.Day + "." + d.Month + "." + d.Year + ")", Gext.verzia);
        Assert.Equal("GrExt", Gext.AssemblyTitle);
    }
}
