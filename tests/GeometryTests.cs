/*
 * Checks the geometry helpers on small hand-computed cases: intersection, distances,
 * perpendiculars, extensions, pixel stepping, polygon containment, and PointChain tracing on
 * rectangle images, ending with a DetectedLine overlay saved and read back.
 */
using System;
using System.Drawing;
using System.IO;
using ErrorCorrection;
using SELTANIA.Vision;
using Xunit;

public class GeometryTests
{
    [Fact]
    public void SegmentsIntersectAndParallelsCannot()
    {
        // The diagonals of the square from (0,0) to (10,10) cross at its centre (5,5).
        PointD crossing = new Segment(0, 0, 10, 10).IntersectWith(new Segment(0, 10, 10, 0));
        Assert.Equal(5, crossing.X, 6);
        Assert.Equal(5, crossing.Y, 6);

        Exception error = Assert.ThrowsAny<Exception>(() => new Segment(0, 0, 10, 0).IntersectWith(new Segment(0, 5, 10, 5)));
        Assert.Equal("Cannot intersect lines", error.Message);
    }

    [Fact]
    public void DistancesPerpendicularsOffsetsAndSubPoints()
    {
        Segment segment = new Segment(0, 0, 10, 0);
        // The distance to a segment on the x-axis is the point's height 4; the vertical case gives
        // its x offset 4.
        Assert.Equal(4, segment.DistanceTo(new PointD(3, 4)), 6);
        Assert.Equal(4, new Segment(0, 0, 0, 10).DistanceTo(new PointD(4, 7)), 6);

        // The perpendicular starts at (3,0) and runs about 20 toward +Y, the opposite one toward
        // -Y; the ranges allow a pixel of rounding.
        Segment perpendicular = segment.PerpendicularFrom(new PointD(3, 0), 20);
        Assert.Equal(3, perpendicular.EndX, 0);
        Assert.InRange(perpendicular.EndY, 19, 20);
        Assert.InRange(segment.PerpendicularOpposite(new PointD(3, 0), 20).EndY, -20, -19);

        Assert.InRange(segment.OffsetPoint(10, 0, true, 20).Y, 19, 20);
        Assert.InRange(segment.OffsetPoint(10, 0, false, 20).Y, -20, -19);

        // Each extension yields a segment about 40 long whose midpoint lies at the original start
        // or end, that is 20 added on either side of that end.
        Segment acrossStart = segment.ExtendStart(20);
        Segment acrossEnd = segment.ExtendEnd(20);
        Assert.InRange(acrossStart.GetLength(), 39, 40.1);
        Assert.InRange(acrossEnd.GetLength(), 39, 40.1);
        Assert.InRange(acrossStart.GetMidpoint().DistanceTo(new PointD(0, 0)), 0, 1);
        Assert.InRange(acrossEnd.GetMidpoint().DistanceTo(new PointD(10, 0)), 0, 1);

        // The segment is 10 long (dx 6, dy 8), so 5 along it is the midpoint (5,6).
        PointD inside = new Segment(2, 2, 8, 10).PointAt(5);
        Assert.Equal(5, inside.X, 6);
        Assert.Equal(6, inside.Y, 6);
    }

    [Fact]
    public void LineRasterizerStepsFromStartToEndAndStops()
    {
        foreach (Segment segment in new[] { new Segment(0, 0, 5, 0), new Segment(3, 0, 3, -5) })
        {
            // Each 5-long line yields 5 pixels, the last on its end point, in either direction;
            // count < 10 bounds the loop.
            LineRasterizer rasterizer = LineRasterizer.FromSegment(segment);
            PointD last = null;
            int count = 0;
            for (PointD next = rasterizer.NextPixel(); next != null && count < 10; next = rasterizer.NextPixel())
            {
                last = next;
                count++;
            }
            Assert.Equal(5, count);
            Assert.Equal(segment.EndX, last.X, 6);
            Assert.Equal(segment.EndY, last.Y, 6);
        }
    }

    [Fact]
    public void PointListTellsInsideFromOutsideOfAConcavePolygon()
    {
        PointList polygon = new PointList();
        // An L shape: the square (4,4)-(10,10) is cut out, so (7,7) lies in the notch and is
        // outside.
        foreach (int[] corner in new[] { new[] { 0, 0 }, new[] { 10, 0 }, new[] { 10, 4 }, new[] { 4, 4 }, new[] { 4, 10 }, new[] { 0, 10 } })
            polygon.AddPoint(corner[0], corner[1]);
        Assert.True(polygon.ContainsPoint(2, 2));
        Assert.True(polygon.ContainsPoint(2, 8));
        Assert.True(polygon.ContainsPoint(8, 2));
        Assert.False(polygon.ContainsPoint(7, 7));
        Assert.False(polygon.ContainsPoint(20, 5));
    }

    /// <summary>A binarized image with dark (White) rectangles, its mask created.</summary>
    static RImage Rectangles(params Rectangle[] rectangles)
    {
        RImage image = new RImage(100, 100);
        foreach (Rectangle rectangle in rectangles)
            for (int row = rectangle.Top; row < rectangle.Bottom; row++)
                for (int column = rectangle.Left; column < rectangle.Right; column++)
                    image.SetPixel(row, column, RImage.WhiteColor);
        // The mask is created as AlignmentFinder.Search does before tracing a PointChain.
        image.CreateMask();
        return image;
    }

    [Fact]
    public void PointChainTracesARegionAndFitsItsLongSide()
    {
        // Rectangle takes x, y, width, height: the first covers x 10..39, y 20..25, 180 pixels;
        // the second lies parallel below, the third far off.
        RImage image = Rectangles(new Rectangle(10, 20, 30, 6), new Rectangle(15, 50, 20, 6), new Rectangle(70, 80, 20, 6));
        PointChain chain = new PointChain(image, new PointD(15, 22));
        Assert.Equal(180, chain.GetPointCount());
        Assert.Equal(180 / 24.0 * 7, new WeightedLink(chain, chain, 1).GetPenalty(), 6);
        // The centroid of x 10..39 and y 20..25 is (24.5, 22.5); the extremes are inclusive pixel
        // coordinates.
        Assert.InRange(chain.GetCentroid().X, 24, 25);
        Assert.InRange(chain.GetCentroid().Y, 22, 23);
        Assert.Equal(10, chain.LeftmostX);
        Assert.Equal(39, chain.RightmostX);
        Assert.Equal(25, chain.BottommostY);

        chain.RefineSegment(image);
        Segment fit = chain.GetPrimarySegment();
        // The fitted segment runs along the long side, about 29 long (30 pixels end to end) and
        // level.
        Assert.InRange(chain.GetFitLength(), 27, 31);
        Assert.InRange(Math.Abs(fit.EndY - fit.StartY), 0, 1);

        Assert.True(chain.IsAlignedWith(new PointChain(image, new PointD(20, 52))));
        Assert.False(chain.IsAlignedWith(new PointChain(image, new PointD(75, 82))));
    }

    [Fact]
    public void DetectedLineSavesAnOverlayShowingItsSegment()
    {
        RImage image = Rectangles(new Rectangle(10, 20, 30, 6));
        PointChain chain = new PointChain(image, new PointD(15, 22));
        chain.RefineSegment(image);
        ObjectList chains = new ObjectList();
        chains.Append(chain);

        string path = Path.Combine(Path.GetTempPath(), "overlay-" + Guid.NewGuid().ToString("N") + ".png");
        new DetectedLine(chains).SaveOverlay(path, null);
        try
        {
            using (Bitmap overlay = new Bitmap(path))
            {
                PointD middle = chain.GetPrimarySegment().GetMidpoint();
                bool drawn = false;
                // The three rows around the midpoint tolerate rounding; (60,60) is far from the
                // line and must keep the white background.
                for (int row = (int)middle.Y - 1; row <= (int)middle.Y + 1; row++)
                    drawn |= overlay.GetPixel((int)middle.X, row).ToArgb() != Color.White.ToArgb();
                Assert.True(drawn);
                Assert.Equal(Color.White.ToArgb(), overlay.GetPixel(60, 60).ToArgb());
            }
        }
        finally
        {
            File.Delete(path);
        }
    }
}
