/*
 * Runs the sample program in a temp folder holding only one of its images and checks its console
 * output: it scans seven files, reports missing ones with their path after a blank line and goes
 * on, and finds exactly one barcode.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class SampleProgramTests
{
    [Fact]
    public void ScansEachFileAndGoesOnPastAMissingOne()
    {
        string folder = Path.Combine(Path.GetTempPath(), "qrsample-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "qrimages"));
        File.Copy(TestImages.PathOf("qrimages/qrcode.png"), Path.Combine(folder, "qrimages", "qrcode.png"));
        string previous = Environment.CurrentDirectory;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            // Main is run with the folder as current directory and the console redirected; finally
            // restores both before deleting the folder.
            Environment.CurrentDirectory = folder;
            Console.SetOut(output);
            QRCodeSample.Main(new string[0]);
        }
        finally
        {
            Console.SetOut(console);
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        string text = output.ToString().Replace("\r", "");
        Assert.Equal(7, Regex.Matches(text, "Scanning File: ").Count);
        Assert.Contains("Scanning File: qrcode10bw90.png\n\nqrimages/qrcode10bw90.png", text);
        Assert.Matches(@"Scanning File: qrcode.png\n(.*\n)*Start .*\nEnd .*\nBarcode  found Value \(int\): ( \d+)+\nValue \(String\): ...1592653589793\n", text);
        // Only qrcode.png exists, so one barcode is found.
        Assert.Single(Regex.Matches(text, "Barcode  found"));
        Assert.Contains("Scanning File: qrcode6.png\n\nqrimages/qrcode6.png", text);
    }
}
