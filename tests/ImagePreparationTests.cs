/*
 * Checks the image preparation steps on small synthetic images. In binarized images WhiteColor
 * marks dark pixels and BlackColor light ones, and SetPixel and GetPixel take the row first.
 */
using System;
using System.Drawing;
using ErrorCorrection;
using SELTANIA.Vision;
using Xunit;

public class ImagePreparationTests
{
    static int Gray(int level)
    {
        // Packs one level into the red, green and blue bytes, e.g. Gray(40) = 0x282828.
        return (level << 16) + (level << 8) + level;
    }

    /// <summary>A light image (level 200) with a dark rectangle (level 40).</summary>
    static RImage DarkRectangle(int width, int height, Rectangle dark)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.FromArgb(200, 200, 200));
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(40, 40, 40)), dark);
        }
        return new RImage(bitmap);
    }

    /// <summary>A binarized image: all BlackColor (light) but the given White (dark) pixels.</summary>
    static RImage Binary(int width, int height, params Point[] dark)
    {
        RImage image = new RImage(width, height);
        foreach (Point point in dark) image.SetPixel(point.Y, point.X, RImage.WhiteColor);
        return image;
    }

    [Fact]
    public void ThresholdLiesBetweenTheLevelsAndBinarizingMakesDarkPixelsWhite()
    {
        RImage image = DarkRectangle(60, 40, new Rectangle(10, 5, 20, 20));
        Assert.InRange(new Histogram(image).ComputeThreshold(), 41, 199);

        RImage binary = Binarizer.Binarize(image);
        // Row 15, column 20 is inside the rectangle (x 10..29, y 5..24); row 35 is below it.
        Assert.Equal(RImage.WhiteColor, binary.GetPixel(15, 20));
        Assert.Equal(RImage.BlackColor, binary.GetPixel(35, 45));
    }

    [Fact]
    public void StretchContrastSpreadsANarrowRange()
    {
        RImage image = new RImage(100, 100);
        for (int row = 0; row < 100; row++)
            for (int column = 0; column < 100; column++)
                image.SetPixel(row, column, Gray(column < 50 ? 100 : 140));
        Histogram histogram = new Histogram(image);
        Assert.InRange(histogram.GetAverageLevel(), 100, 140);

        histogram.StretchContrast();
        // Stretching sends the lowest level 100 to 0 and the highest 140 to 255.
        Assert.Equal(Gray(0), image.GetPixel(50, 20));
        Assert.Equal(Gray(255), image.GetPixel(50, 80));
    }

    [Fact]
    public void EqualizeHistogramMapsEachChannelThroughTheCumulativeTable()
    {
        // 10 x 10: 45 pixels at 40, 36 at 200, and the last row and column (19) stay 0
        RImage image = new RImage(10, 10);
        for (int row = 0; row < 9; row++)
            for (int column = 0; column < 9; column++)
                image.SetPixel(row, column, Gray(column < 5 ? 40 : 200));

        new Histogram(image).EqualizeHistogram();
        // Through level 40 the cumulative count is the 19 zero pixels plus 45, 64 of 100, so 40
        // maps to round(163.2) = 163; level 200 reaches all 100 and maps to 255.
        Assert.Equal(Gray((int)Math.Round(64 * 255.0 / 100)), image.GetPixel(4, 2));
        Assert.Equal(Gray(255), image.GetPixel(4, 7));
    }

    [Fact]
    public void AdaptiveBinarizationMarksTheEdgeOfADarkArea()
    {
        RImage binary = Binarizer.BinarizeAdaptive(DarkRectangle(80, 80, new Rectangle(20, 20, 40, 40)));
        // Column 21 lies just inside the dark square's left edge (x 20..59) and is marked; its
        // centre (40,40) and the light point (40,10) stay BlackColor.
        Assert.Equal(RImage.WhiteColor, binary.GetPixel(40, 21));
        Assert.Equal(RImage.BlackColor, binary.GetPixel(40, 40));
        Assert.Equal(RImage.BlackColor, binary.GetPixel(40, 10));
    }

    [Fact]
    public void IsolatedPixelFiltersChangeOnlyTheLonePixel()
    {
        // The points go in as (x, y), so the pair fills row 12 at columns 12 and 13; only the lone
        // pixel at (5,5) is cleared.
        RImage image = Binary(20, 20, new Point(5, 5), new Point(12, 12), new Point(13, 12));
        image.RemoveIsolatedPixels();
        Assert.Equal(RImage.BlackColor, image.GetPixel(5, 5));
        Assert.Equal(RImage.WhiteColor, image.GetPixel(12, 12));

        image = Binary(20, 20);
        // A dark 7 x 7 block with a hole at (5,5) gets the hole filled, while light pixels beside
        // the single dark one at (15,15) stay.
        for (int row = 2; row < 9; row++)
            for (int column = 2; column < 9; column++)
                if (row != 5 || column != 5) image.SetPixel(row, column, RImage.WhiteColor);
        image.SetPixel(15, 15, RImage.WhiteColor);
        image.FillIsolatedPixels();
        Assert.Equal(RImage.WhiteColor, image.GetPixel(5, 5));
        Assert.Equal(RImage.BlackColor, image.GetPixel(15, 14));
    }

    [Fact]
    public void RemoveThinLinesClearsAOnePixelLineAndKeepsABlock()
    {
        RImage image = Binary(60, 60);
        // Row 45 is a one-pixel line, rows 5..24 a 20-pixel block; the line goes while the block's
        // rows 5 and 15 stay.
        for (int column = 5; column < 55; column++)
        {
            image.SetPixel(45, column, RImage.WhiteColor);
            for (int row = 5; row < 25; row++) image.SetPixel(row, column, RImage.WhiteColor);
        }
        image.RemoveThinLines();
        Assert.Equal(RImage.BlackColor, image.GetPixel(45, 30));
        Assert.Equal(RImage.WhiteColor, image.GetPixel(5, 30));
        Assert.Equal(RImage.WhiteColor, image.GetPixel(15, 30));
    }

    [Fact]
    public void CopyWithWhiteBackgroundFillsTransparentPixels()
    {
        Bitmap bitmap = new Bitmap(20, 20);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.Transparent);
            graphics.FillRectangle(Brushes.Black, 0, 0, 10, 20);
        }
        // The left half is drawn black and the rest left transparent; in the copy the transparent
        // part reads as white 255 and the black as 0.
        RImage copy = new RImage(bitmap).CopyWithWhiteBackground();
        Assert.Equal(Gray(255), copy.GetPixel(5, 15));
        Assert.Equal(Gray(0), copy.GetPixel(5, 5));
    }

    [Fact]
    public void NeighboursStopAtTheBorderAndTheMaskRemembersVisits()
    {
        RImage image = Binary(10, 10, new Point(4, 5));
        PointD corner = new PointD(0, 0);
        // At the (0,0) corner directions 5 and 7 fall off the image and give null, while direction
        // 2 gives the diagonal (1,1).
        Assert.Null(image.GetNeighbor(corner, 5));
        Assert.Null(image.GetNeighbor(corner, 7));
        PointD below = image.GetNeighbor(corner, 2);
        Assert.Equal(1, below.X);
        Assert.Equal(1, below.Y);
        Assert.True(image.HasBlackNeighbor(new PointD(4, 5)));

        image.CreateMask();
        // A new mask starts unvisited; MarkVisited flags the point.
        Assert.False(image.IsVisited(3, 3));
        image.MarkVisited(new PointD(3, 3));
        Assert.True(image.IsVisited(3, 3));
    }
}
