using System;
using System.Drawing;
using System.IO;
using SELTANIA.Vision;
using SELTANIA.Vision.QRCode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the committed test images the way the sample program does.</summary>
static class TestImages
{
    public static string PathOf(string name)
    {
        // Names containing a slash are taken from the output folder as given, and others from its
        // images folder.
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name.Contains("/") ? name : "images/" + name);
    }

    public static RImage Load(string name)
    {
        // Images load through the sample program's loader so that tests see them exactly as the
        // sample does.
        return new RImage((Bitmap)new QRCodeSample().loadImage(PathOf(name)));
    }

    public static QRCodeData[] Read(string name)
    {
        return new QRCodeReader().read(Load(name));
    }

    /// <summary>The text from the fourth character on: the evaluation version may replace the first three.</summary>
    public static string Text(QRCodeData code)
    {
        // This throws on values shorter than three characters.
        return code.getValueAsString().Substring(3);
    }
}
