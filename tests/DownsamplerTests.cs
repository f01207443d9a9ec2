/*
 * These tests run Downsampler.Main with captured console output. With no file names, they check
 * the usage text. With two images, they check that each result is written next to its input at
 * half size, with each output pixel averaging a 2x2 block, alpha included.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public class DownsamplerTests
{
    static string Run(params string[] args)
    {
        // The real writer is restored in finally, so later tests still reach the console even if
        // Main throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Downsampler.Main(args); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void NoFileNamesPrintsUsage()
    {
        string output = Run();

        Assert.StartsWith("Downsampler" + Environment.NewLine + "Version: 05.04.2006", output);
        Assert.Contains("Parameters: images (file names) to downsampling", output);
        Assert.Contains("Result: images (in PNG format) resampled by the 2x2 mask", output);
    }

    [Fact]
    public void EachImageIsWrittenAtHalfSizeWithAveragedPixels()
    {
        // A unique folder keeps parallel runs apart; the recursive delete also removes the
        // generated PNGs.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        try
        {
            // 5x3 and opaque: the last column and row are dropped
            string odd = Path.Combine(folder, "odd.bmp");
            using (Bitmap image = new Bitmap(5, 3))
            {
                for (int y = 0; y < 3; y++)
                    for (int x = 0; x < 5; x++)
                        image.SetPixel(x, y, Color.FromArgb(255, x * 50, y * 100, (x + y) * 20));
                image.Save(odd, ImageFormat.Bmp);
            }
            // 4x2 with alpha 0, 60, 120, 180 by column and row
            string alpha = Path.Combine(folder, "alpha.png");
            using (Bitmap image = new Bitmap(4, 2))
            {
                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 4; x++)
                        image.SetPixel(x, y, Color.FromArgb((x + y) * 60, 200, 100, 40));
                image.Save(alpha, ImageFormat.Png);
            }

            // Both files go in one call, so Main must handle several arguments.
            string output = Run(odd, alpha);

            Assert.Contains(" - " + odd + ".png", output);
            Assert.Contains(" - " + alpha + ".png", output);
            Assert.Contains("Writing: ", output);
            // Each output path is the input path with ".png" appended. 5x3 halves by integer
            // division to 2x1. Block (0,0) averages R 0,50,0,50 to 25, G 0,0,100,100 to 50 and B
            // 0,20,20,40 to 20.
            using (Bitmap result = new Bitmap(odd + ".png"))
            {
                Assert.Equal(new Size(2, 1), result.Size);
                Assert.Equal(Color.FromArgb(255, 25, 50, 20).ToArgb(), result.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(255, 125, 50, 60).ToArgb(), result.GetPixel(1, 0).ToArgb());
            }
            using (Bitmap result = new Bitmap(alpha + ".png"))
            {
                Assert.Equal(new Size(2, 1), result.Size);
                // Alpha 0,60,60,120 averages to 60, and the second block's 120,180,180,240
                // averages to 180.
                Assert.Equal(60, result.GetPixel(0, 0).A);
                Assert.Equal(180, result.GetPixel(1, 0).A);
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
