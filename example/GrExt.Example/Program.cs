/*
 * Checks for exactly two arguments, printing a usage message and returning 1 otherwise. It then
 * draws on a white 200×200 bitmap: a polygon read from the first path, its scanline fill, a line,
 * a circle with a cross at its centre, and Bézier and Coons curves through the same four points.
 * It saves the result as PNG to the second path, prints the library's version and title, and
 * returns 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using GrExt;

namespace GrExt.Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Použitie: GrExt.Example SÚBOR_S_POLYGÓNOM VÝSTUP.png");
                return 1;
            }
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The returned edge array is what the fill on the next line consumes; the tests
                // expect the fill to throw when given edges that do not form the sorted closed
                // polygon.
                Hrana[] hrany = g.GEDrawPoly(args[0], Color.Blue);
                g.GEScanlineFillPoly(Color.LightBlue, hrany);
                g.GEKresliUsecku(10, 190, 190, 130, Color.Red);
                g.GEKresliKruch(155, 45, 30, Color.Green);
                g.GEKresliKriz(155, 45, 5);
                Point[] body = { new Point(10, 130), new Point(60, 60), new Point(110, 190), new Point(190, 100) };
                g.GEBezier(body, Color.Magenta);
                g.GECoons(body, Color.DarkOrange);
                bmp.Save(args[1], ImageFormat.Png);
            }
            Console.WriteLine(Gext.verzia);
            Console.WriteLine(Gext.AssemblyTitle);
            return 0;
        }
    }
}
