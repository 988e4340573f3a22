/*
 * Turns an RImage into two tones by comparing each pixel's gray level with a threshold: at or
 * below it the pixel gets RImage.WhiteColor, above it RImage.BlackColor. Binarize goes through
 * BinarizeGlobal, which takes one threshold from a Histogram of the whole image, while
 * BinarizeAdaptive computes a separate threshold for every pixel from its 9×9 neighbourhood.
 */
namespace ErrorCorrection;
using SELTANIA.Vision;
using System;
using System.Drawing;

public class Binarizer
{
    public static RImage Binarize(RImage image) => BinarizeGlobal(image);

    public static RImage BinarizeAdaptive(RImage image)
    {
        int height = image.GetHeight();
        int width = image.GetWidth();
        Bitmap bitmap = new(width, height);
        Graphics graphics = Graphics.FromImage(bitmap);
        // A new Bitmap starts out transparent, so it is painted white before the source is drawn
        // on it.
        graphics.FillRectangle(new SolidBrush(Color.White), new Rectangle(0, 0, width, height));
        graphics.DrawImage(image.GetBitmap(), 0, 0);
        graphics.Dispose();
        RImage result = new(bitmap);
        int windowSize = 9;
        int threshold = 0;
        int sum = 0;
        int count = 0;
        for (int row = 0; row < height; row++)
            for (int col = 0; col < width; col++)
            {
                threshold = 0;
                count = 0;
                sum = 0;
                for (int i = 0; i < windowSize; i++)
                    for (int j = 0; j < windowSize; j++)
                    {
                        // windowSize / 2 is 4, so samples run from 4 before to 4 after the pixel
                        // in each direction, and samples off the image are skipped.
                        int sampleRow = row - windowSize / 2 + i;
                        int sampleCol = col - windowSize / 2 + j;
                        if (sampleRow >= 0 && sampleCol >= 0 && sampleRow < height && sampleCol < width)
                        {
                            sum += image.GetGray(sampleRow, sampleCol);
                            count++;
                        }
                    }
                // The threshold is the window mean minus 7. For example, a corner pixel sees 5 × 5
                // = 25 samples, so a sum of 2500 gives 100 - 7 = 93.
                threshold = sum / count - 7;
                if (image.GetGray(row, col) <= threshold)
                    result.SetPixel(row, col, RImage.WhiteColor);
                else
                    result.SetPixel(row, col, RImage.BlackColor);
            }
        return result;
    }

    public static RImage BinarizeGlobal(RImage image)
    {
        int height = image.GetHeight();
        int width = image.GetWidth();
        RImage result = image;
        Histogram histogram = new(image);
        int threshold = histogram.ComputeThreshold();
        for (int row = 0; row < height; row++)
            for (int col = 0; col < width; col++)
            {
                int gray = image.GetGray(row, col);
                if (gray <= threshold)
                    result.SetPixel(row, col, RImage.WhiteColor);
                else
                    result.SetPixel(row, col, RImage.BlackColor);
            }
        return result;
    }
}
