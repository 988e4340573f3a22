/*
 * Checks the alignment finder through a full read of a code drawn in perspective and directly on a
 * binarized image, where a searched estimate must move onto the pattern and other estimates come
 * back untouched.
 */
using ErrorCorrection;
using SELTANIA.Vision;
using SELTANIA.Vision.QRCode;
using Xunit;

public class AlignmentFinderTests
{
    [Fact]
    public void ReadsACodeDrawnInPerspective()
    {
        QRCodeData code = Assert.Single(TestImages.Read("perspective.png"));
        Assert.Equal("spective version 7 code for the alignment finder", TestImages.Text(code));
    }

    // version2.png: 5 pixels a module, a quiet zone of 4 modules; the alignment pattern's centre module (18, 18) covers pixels 110 to 114
    [Fact]
    public void FindsThePatternCentreWhenTheEstimateIsOff()
    {
        RImage image = Binarizer.Binarize(TestImages.Load("version2.png"));
        // The estimate sits 8 right of and 6 above pixel 112, inside the search radius Ceiling(5 *
        // 3) = 15.
        PointD center = new AlignmentFinder(image, new PointD(112 + 8, 112 - 6), 5, true).GetCenter();
        Assert.InRange(center.X, 109.5, 114.5);
        Assert.InRange(center.Y, 109.5, 114.5);
    }

    [Fact]
    public void KeepsTheEstimateWhereNoPatternIsNearOrNoneIsSearched()
    {
        RImage image = Binarizer.Binarize(TestImages.Load("version2.png"));
        PointD empty = new PointD(8, 80);
        // Assert.Same demands the estimate object itself back.
        Assert.Same(empty, new AlignmentFinder(image, empty, 5, true).GetCenter());
        PointD offPattern = new PointD(118, 108);
        Assert.Same(offPattern, new AlignmentFinder(image, offPattern, 5, false).GetCenter());
    }
}
