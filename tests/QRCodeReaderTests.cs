/*
 * Reads test images end to end and checks the decoded text, error correction level, raw bytes or,
 * for symbols that cannot be read, an empty result; Text drops the first three characters before
 * comparing.
 */
using System.Linq;
using SELTANIA.Vision.QRCode;
using Xunit;

public class QRCodeReaderTests
{
    [Fact]
    public void ReadsTheTextOfACommittedCode()
    {
        QRCodeData code = Assert.Single(TestImages.Read("qrimages/qrcode3.png"));
        Assert.Equal("ed text, version 3: QR 2026", TestImages.Text(code));
        Assert.True(code.isDecodingSuccessfull());
    }

    [Fact]
    public void ReadsSeveralCodesInOneImagePastTriadsThatCannotBeSampled()
    {
        // Sorting with the ordinal comparer makes the check independent of the order in which
        // codes are found.
        string[] texts = TestImages.Read("several.png").Select(TestImages.Text).OrderBy(text => text, System.StringComparer.Ordinal).ToArray();
        Assert.Equal(new[] { "1592653589793", "LO QR CODE VERSION 2", "TANIA VISION VERSION 7 UPPER CASE 0123456789", "ep 5 M text ABC-123 mixed Case" }, texts);
    }

    [Theory]
    [InlineData(0, "L")]
    [InlineData(1, "M")]
    [InlineData(2, "Q")]
    [InlineData(3, "H")]
    [InlineData(4, "L")]
    [InlineData(5, "M")]
    [InlineData(6, "Q")]
    [InlineData(7, "H")]
    public void ReadsEachMaskPatternAndErrorCorrectionLevel(int mask, string level)
    {
        QRCodeData code = Assert.Single(TestImages.Read("mask" + mask + ".png"));
        Assert.Equal("K " + mask + " LEVEL " + level, TestImages.Text(code));
        // getEClevel is compared with the letter's index in LMQH, so L is 0, M 1, Q 2 and H 3;
        // mask 6 at Q expects 2.
        Assert.Equal("LMQH".IndexOf(level), code.getEClevel());
    }

    [Fact]
    public void DecodesNumericAlphanumericAndByteSegmentsOfAVersion10Code()
    {
        QRCodeData code = Assert.Single(TestImages.Read("modes.png"));
        Assert.Equal("3456789012ALPHA $%*+-./: 45byte mode", TestImages.Text(code));
    }

    [Fact]
    public void ReadsTheEciDesignatorAndKeepsTheBytesAfterIt()
    {
        QRCodeData code = Assert.Single(TestImages.Read("eci.png"));
        // The first three values are skipped as Text does and the rest compared as integers.
        Assert.Equal(new[] { 188, 195, 159, 101 }, code.getValue().Skip(3));
    }

    [Fact]
    public void CorrectsAFewFlippedModules()
    {
        QRCodeData code = Assert.Single(TestImages.Read("flipped.png"));
        Assert.Equal("aged code, level L", TestImages.Text(code));
    }

    [Theory]
    [InlineData("damaged.png")]
    [InlineData("kanji.png")]
    [InlineData("stripes.png")]
    public void DropsASymbolThatCannotBeRead(string name)
    {
        // Each image must give an empty array rather than an exception.
        Assert.Empty(TestImages.Read(name));
    }
}
