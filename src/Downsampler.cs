using System.Drawing;

//ďđîďčőóđ
public class Downsampler
{
    //ăëŕâíŕ˙ ďđîöĺäóđŕ
    public static void Main(string[] args)
    {
        int l = args.Length;

        if (l > 0)
        {
            System.Console.WriteLine("Downsampling:");

            int i, k, x;
            int w, h, wr, hr;
            int rt = 0, pt = 0, wt = 0;

            int readStart = 0, start = 0;

            for (k = 0; k < l; k++)
            {
                System.Console.Write(" - ");
                string fileName = args[k];
                System.Console.Write(fileName);

                //âđĺě˙ ÷ňĺíč˙
                readStart = System.Environment.TickCount;

                //÷ňĺíčĺ čçîáđŕćĺíč˙
                Bitmap source = new Bitmap(fileName, false);

                //îďđĺäĺë˙ĺě đŕçěĺđű real source čçîáđŕćĺíč˙
                wr = source.Width;
                hr = source.Height;

                //âű÷čńë˙ĺě đŕçěĺđű band source čçîáđŕćĺíč˙
                w = wr / 2;
                h = hr / 2;

                //íŕęîďëĺíčĺ âđĺěĺíč ÷ňĺíč˙ ěě
                rt += System.Environment.TickCount - readStart;

                System.Console.Write(".");

                //îáđŕáîňęŕ čçîáđŕćĺíč˙
                start = System.Environment.TickCount;

                //ńîçäŕĺě band ăđŕôč÷ĺńęčé îáúĺęň
                Bitmap band = new Bitmap(source, w, h);
                
                //ńňŕëčâŕĺě čçîáđŕćĺíčĺ â band,
                //číčöčŕëčçčđóĺě ëčíč band

                Color p1, p2, p3, p4;
                int a1, r1, g1, b1;

                //âűáčđŕĺě ď˙ňłđęó 2x2 čç real source čçîáđŕćĺíč˙, č
                //âű÷čńë˙ĺě ńđĺäíĺĺ çíŕ÷ĺíčĺ číäĺęńîâ RGB
                for (i = 0; i < h; ++i)
                    for (x = 0; x < w; ++x)
                    {
                        //ňđč číäĺęńŕ RGB äë˙ ęëţ÷ĺé č číäĺęń A äë˙ ŕëüôű
                        //ďîëó÷ŕĺěűĺ ó ęŕćäîé ńîîňâĺňńňâóţůĺéń ňî÷ęč
                        p1 = source.GetPixel(x * 2, i * 2);
                        // The largest index read is 2w-1, which is at most wr-1, so these reads
                        // stay inside the source.
                        p2 = source.GetPixel(x * 2 + 1, i * 2);
                        p3 = source.GetPixel(x * 2, i * 2 + 1);
                        p4 = source.GetPixel(x * 2 + 1, i * 2 + 1);

                        //âű÷čńëĺíč˙ ńđĺäíĺăî çíŕ÷ĺíč˙ číäĺęńîâ
                        a1 = (p1.A + p2.A + p3.A + p4.A) / 4;
                        r1 = (p1.R + p2.R + p3.R + p4.R) / 4;
                        g1 = (p1.G + p2.G + p3.G + p4.G) / 4;
                        b1 = (p1.B + p2.B + p3.B + p4.B) / 4;

                        //őŕđŕęňĺđčçóĺě ňî÷ęó band ăđŕôč÷ĺńęîăî îáúĺęňŕ
                        band.SetPixel(x, i, Color.FromArgb(a1, r1, g1, b1));
                    }

                //íŕęîďëĺíčĺ âđĺěĺíč îáđŕáîňęč ěě
                pt += System.Environment.TickCount - start;

                System.Console.Write("png");

                //çŕďčńü čçîáđŕćĺíč˙
                start = System.Environment.TickCount;
                // The suffix is appended to the full input name, so "odd.bmp" becomes
                // "odd.bmp.png".
                band.Save(fileName + ".png");

                //íŕęîďëĺíčĺ âđĺěĺíč çŕďčńč čçîáđŕćĺíč˙ ěě
                wt += System.Environment.TickCount - start;

                System.Console.WriteLine();
            }
            System.Console.WriteLine("Reading: " + rt + " ms");
            System.Console.WriteLine("Processing: " + pt + " ms");
            System.Console.WriteLine("Writing: " + wt + " ms");
        }
        else
        {
            System.Console.WriteLine("Downsampler");
            System.Console.WriteLine("Version: 05.04.2006");
            System.Console.WriteLine("Creator: Sample Author");
            System.Console.WriteLine("http://author.example");
            System.Console.WriteLine();
            System.Console.WriteLine("Parameters: images (file names) to downsampling");
            System.Console.WriteLine("Result: images (in PNG format) resampled by the 2x2 mask");
        }
    }
}
