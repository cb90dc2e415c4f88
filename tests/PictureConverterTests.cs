/*
 * Writes two PNG pictures to a temporary folder, runs the converter on them and presses P. It then
 * reads the two listings in convertedImages and loads the converted pictures back through
 * Resources, with Host.ResourcesRoot set to that folder. The names come out sorted, and each
 * picture keeps its own size in the listing. Each side is padded up to a power of two, so 100×70
 * becomes 128×128 and 40×20 becomes 64×32.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PictureConverterTests
{
    static void Picture(string folder, string name, int width, int height, Color color)
    {
        // The last argument makes the texture linear, so colours are stored as set; pixel (1, 1)
        // is left clear so that transparency can be checked after conversion.
        Texture2D picture = new Texture2D(width, height, TextureFormat.ARGB32, false, true);
        for (int x = 0; x < width; x++)
            for (int y = 0; y < height; y++)
                picture.SetPixel(x, y, x == 1 && y == 1 ? Color.clear : color);
        File.WriteAllBytes(Path.Combine(folder, name + ".png"), picture.EncodeToPNG());
    }

    [Fact]
    public void ConvertingTwoPicturesWritesThePaddedPngsAndTheTwoTextFiles()
    {
        string pictures = Directory.CreateTempSubdirectory("fester-pictures").FullName;
        string output = Directory.CreateTempSubdirectory("fester-converted").FullName;
        Picture(pictures, "zeta", 40, 20, new Color(1, 0, 0, 1));
        Picture(pictures, "alpha", 100, 70, new Color(0, 0, 1, 1));

        Runner runner = new Runner(TextWriter.Null);
        runner.StartConverter(pictures, output);
        runner.Frames(1);
        runner.Run("key P");

        string converted = Path.Combine(output, "convertedImages");
        Assert.Equal("alpha 100 70 zeta 40 20 ", File.ReadAllText(Path.Combine(converted, "texcoordsOfSprite.txt")));
        Assert.Equal("alpha zeta ", File.ReadAllText(Path.Combine(converted, "imagenames.txt")));
        new Runner(TextWriter.Null);
        Host.ResourcesRoot = converted;
        Texture2D alpha = (Texture2D)Resources.Load("alpha", typeof(Texture2D));
        Texture2D zeta = (Texture2D)Resources.Load("zeta", typeof(Texture2D));
        Assert.Equal((128, 128), (alpha.width, alpha.height));
        Assert.Equal((64, 32), (zeta.width, zeta.height));
        // The last pixel of the original area keeps its colour at the same place, and the padding
        // added beyond it is clear.
        Assert.Equal(new Color(0, 0, 1, 1), alpha.GetPixel(99, 69));
        Assert.Equal(new Color(1, 0, 0, 1), zeta.GetPixel(0, 0));
        Assert.Equal(Color.clear, zeta.GetPixel(1, 1));
        Assert.Equal(Color.clear, zeta.GetPixel(63, 31));
    }
}
