/*
 * Loads each listed image from a relative folder, redraws it as a 24-bit RGB bitmap, runs a QR
 * code reader over it and prints the start time, end time and each decoded result to the console.
 * Main registers the command-line arguments, then runTests sets the minArea and maxArea properties
 * once and scans every file in testSet in order.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using SELTANIA.Vision;
using SELTANIA.Vision.Util;
using SELTANIA.Vision.QRCode;


public class QRCodeSample
{
    [STAThread]
    public static void Main(String[] args)
    {
        SystemProperties.registerAppArgs(args);
        QRCodeSample qs = new QRCodeSample();
        try
        {
            qs.runTests();
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            Console.WriteLine(e.StackTrace);
        }
    }
    public void runTests()
    {
        // Set once before the loop, so every file is scanned with the same minArea and maxArea
        // values.
        SystemProperties.setProperty("minArea", "10");
        SystemProperties.setProperty("maxArea", "900000");
        for (int n = 0; n < testSet.GetLength(0); n++)
        {
            // This per-file catch keeps one missing or unreadable image from stopping the
            // remaining files.
            try
            {
                Console.WriteLine("");
                Console.WriteLine("---  ---------------------------");
                Console.WriteLine("Scanning File: " + testSet[n]);
                Console.WriteLine("");
                scanImage(testSet[n]);
                Console.WriteLine("------------------------------");
                
            }
            catch ( Exception e)
            {
                Console.WriteLine ( e.Message);
                Console.WriteLine ( e.StackTrace);
            }
            
        }
        

    }

    public void scanImage(String file)
    {
        // The path is plain concatenation, for example "qrimages/qrcode.png", and is resolved
        // against the working directory.
        Bitmap bitmap = (Bitmap)loadImage(dir + file);
        QRCodeReader reader = new QRCodeReader();

        Console.WriteLine ("Start " + DateTime.Now);
        RImage im = new RImage(bitmap);
        QRCodeData[] qrcodes = reader.read(im);
        // Disposed only after read returns, so the bitmap stays alive for the whole scan.
        bitmap.Dispose();
        Console.WriteLine ( "End " + DateTime.Now);
        // An empty result prints a marker line, and otherwise the loop prints one line per code
        // found.
        if (qrcodes.GetLength(0) == 0) Console.WriteLine ("*** NO BARCODE FOUND ***");
        for (int t = 0; t < qrcodes.GetLength(0); ++t)
        {
            Console.WriteLine( "Barcode  found " + qrcodes[t].toString());
        }
        
    }
    public Image loadImage(String f)
    {
        Image img = Image.FromFile(f);
        // Copying onto a new 24bpp RGB bitmap gives every input the same pixel layout and lets the
        // source Image, with its file lock, be disposed at once.
        Bitmap b = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);
        Graphics g = Graphics.FromImage(b);
        g.DrawImage(img, 0, 0, img.Width, img.Height);
        g.Dispose();
        img.Dispose();
        return b;
    }

    String[] testSet = new String[]
	{
		
		"qrcode10bw90.png",
        "qrcode7bw2.png",
        "foto0072.png",
		"qrcode.png",
		"qrcode2.png",
		"qrcode3.png",
		"qrcode6.png"

	};

    String dir = "qrimages/";
}
