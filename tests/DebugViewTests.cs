/*
 * Reads images with the debug switches on, pressing the preview window's next button whenever it
 * appears, and checks how many views opened and the first one's status text; without the switches
 * none may open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ErrorCorrection;
using SELTANIA.Vision.QRCode;
using SELTANIA.Vision.Util;
using Xunit;

public class DebugViewTests
{
    int views = 0;
    string firstMessage = null;

    /// <summary>Reads the image, pressing the window's next button each time it opens.</summary>
    QRCodeData[] ReadPressingNext(string name)
    {
        PreviewForm form = PreviewForm.Instance;
        Label status = form.Controls.OfType<Label>().Single();
        Button next = form.Controls.OfType<Button>().Single();
        // VisibleChanged fires on hiding too, so only a visible form is counted, and the click is
        // queued with BeginInvoke instead of running inside the event.
        EventHandler pressNext = (sender, e) =>
        {
            if (!form.Visible) return;
            views++;
            if (firstMessage == null) firstMessage = status.Text;
            form.BeginInvoke(new Action(next.PerformClick));
        };
        form.VisibleChanged += pressNext;
        try
        {
            return TestImages.Read(name);
        }
        finally
        {
            // Unhooking and resetting here keep this handler and the switches out of later tests,
            // which share the one form instance.
            form.VisibleChanged -= pressNext;
            SystemProperties.setDebug(false);
            SystemProperties.setProperty("debugFinder", "0");
        }
    }

    [Fact]
    public void DebugFlagStepsThroughTheSamplingInThePreviewWindow()
    {
        SystemProperties.registerAppArgs(new[] { "-debug" });
        QRCodeData code = Assert.Single(ReadPressingNext("qrimages/qrcode.png"));
        Assert.Equal("1592653589793", TestImages.Text(code));
        Assert.Equal("pos", firstMessage);
        Assert.True(views > 21 * 21, "views: " + views);
    }

    [Fact]
    public void DebugFinderShowsTheExaminedPoints()
    {
        SystemProperties.registerAppArgs(new[] { "-debugfinder" });
        Assert.Single(ReadPressingNext("version2.png"));
        // Only the finder switch is on, so the single view expected is the examined-points
        // display.
        Assert.Equal(1, views);
        Assert.Equal("ALIGNFINDER", firstMessage);
    }

    [Fact]
    public void WithoutTheFlagsNoWindowOpens()
    {
        Assert.Single(ReadPressingNext("qrimages/qrcode.png"));
        Assert.Equal(0, views);
    }
}
