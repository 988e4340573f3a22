/*
 * Wraps an image as a grid of packed 0xRRGGBB integers that can be read and edited pixel by pixel,
 * and adds in-place cleanup passes for black-and-white images plus neighbour lookups for walking
 * over pixels. The Bitmap constructor copies pixel data out of the locked bitmap once, and every
 * later read or write goes through the `color` array rather than the Bitmap. Reads outside the
 * image return BlackColor and writes outside it are dropped, so the cleanup passes treat the
 * border as black. The visited mask is separate state that CreateMask must allocate before any
 * MarkVisited or IsVisited call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ErrorCorrection;

namespace SELTANIA.Vision
{
    public class RImage
    {
        #region Local Data
        /// <summary>
        /// Per-pixel flags indexed [x, y]; stays null until CreateMask runs.
        /// </summary>
        private bool[,] visited = null;
        /// <summary>
        /// Pixels indexed [column, row], so GetLength(0) is the width and GetLength(1) the height,
        /// while the public accessors take (row, column).
        /// </summary>
        private int[,] color = null;
        private int width = 0;
        private int height = 0;
        /// <summary>
        /// 0xFFFFFF, pure white in the packed layout.
        /// </summary>
        public static int WhiteColor = 16777215;
        public static int BlackColor = 0;
        /// <summary>
        /// Holds the source Bitmap only when the Bitmap constructor was used; the size-only
        /// constructor leaves it null.
        /// </summary>
        private Bitmap bitmap = null;
        #endregion

        #region Constructor
        public RImage(Bitmap image)
        {
            this.bitmap = image;
            width = image.Width;
            height = image.Height;
            color = new int[width, height];

            // lock the bitmap
            BitmapData bitmapData;
            Rectangle rect = new Rectangle(0, 0, width, height);
            // The pixel format is passed through unchanged, so the byte layout read below is the
            // bitmap's own.
            bitmapData = image.LockBits(rect, ImageLockMode.ReadOnly, image.PixelFormat);

            // Any format other than 32bpp ARGB is read as 3 bytes per pixel; for ARGB the fourth
            // (alpha) byte is skipped.
            int bpp = 3; // this trick only works if image is 24bpp without alpha value
            if (image.PixelFormat == PixelFormat.Format32bppArgb) bpp = 4;

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    try
                    {
                        // Each pixel sits at Stride*y + x*bpp with bytes in blue, green, red
                        // order; for example, with stride 12, bpp 3, x=2, y=1, blue is at 18,
                        // green at 19 and red at 20.
                        var R = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp + 2) & 0xFF;
                        var G = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp + 1) & 0xFF;
                        var B = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp) & 0xFF;

                        // R=255, G=0, B=0 packs to 0xFF0000; alpha is not kept.
                        color[x, y] = (R << 16) + (G << 8) + B;
                    }
                    catch (Exception exp)
                    {
                        // A failed read leaves that pixel at 0, which is BlackColor.
                        Console.WriteLine(exp.Message);
                    }
                }
            }
            // Must run even though the data was copied, because the Bitmap stays locked until
            // UnlockBits.
            image.UnlockBits(bitmapData); // dont forget to unlock
        }

        /// <summary>
        /// Starts with every pixel at 0 (black) and no Bitmap, so GetBitmap returns null and
        /// CopyWithWhiteBackground cannot draw from it.
        /// </summary>
        public RImage(int width, int height)
        {
            this.width = width;
            this.height = height;
            color = new int[width, height];
        }
        #endregion

        #region Accessors
        public int GetWidth()
        {
            return width;
        }

        public int GetHeight()
        {
            return height;
        }

        public Bitmap GetBitmap()
        {
            return bitmap;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Draws the stored Bitmap over a white fill, so transparent areas become white; the 24bpp
        /// result is then read with 3 bytes per pixel.
        /// </summary>
        public RImage CopyWithWhiteBackground()
        {
            Bitmap copy = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(copy);
            graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));
            graphics.DrawImage(bitmap, 0, 0);
            graphics.Dispose();
            return new RImage(copy);
        }

        /// <summary>
        /// Closes short white gaps in vertical black strokes, working in place so later pixels see
        /// earlier fills.
        /// </summary>
        public void RemoveThinLines()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (GetPixel(y, x) == WhiteColor)
                    {
                        // A white pixel qualifies only with black directly above it and some white
                        // in the columns on both sides.
                        if (GetPixel(y - 1, x) == BlackColor)
                        {
                            // and there is something on the right...
                            bool somethingRight = GetPixel(y, x + 1) == WhiteColor || GetPixel(y - 1, x + 1) == WhiteColor || GetPixel(y + 1, x + 1) == WhiteColor;
                            // and on the left...
                            bool somethingLeft = GetPixel(y, x - 1) == WhiteColor || GetPixel(y - 1, x - 1) == WhiteColor || GetPixel(y + 1, x - 1) == WhiteColor;
                            // and both?
                            
                            if (somethingRight && somethingLeft)
                            {
                                // The scan starts at the white pixel itself, so cW begins at 1,
                                // and it stops as soon as either count passes 15; black wins only
                                // if 16 black pixels appear before 15 more white ones within 30
                                // steps upward.
                                int cW = 0, cB = 0;
                                for (int pix = 0; pix < 30; pix++)
                                {
                                    if (GetPixel(y - pix, x) == BlackColor)
                                    {
                                        cB++;
                                    }
                                    else
                                    {
                                        cW++;
                                    }

                                    if (cB > 15 || cW > 15)
                                        break;
                                }
                                // Same count downward; pixels past the image edge read as black
                                // and so add to the black count.
                                int cW2 = 0, cB2 = 0;
                                for (int pix = 0; pix < 30; pix++)
                                {
                                    if (GetPixel(y + pix, x) == BlackColor)
                                    {
                                        cB2++;
                                    }
                                    else
                                    {
                                        cW2++;
                                    }

                                    if (cB2 > 15 || cW2 > 15)
                                        break;
                                }

                                // Only when strong black runs lie both above and below is the
                                // column painted black from y-9 to y+9.
                                if (cB2 > 15 && cB > 15)
                                {
                                    // then fill it in!
                                    for (int pix = 0; pix < 10; pix++)
                                    {
                                        SetPixel ((y + pix), x, BlackColor);
                                        SetPixel ((y - pix), x, BlackColor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns a white pixel black when all eight neighbours are black; a white pixel on the edge
        /// can qualify because outside pixels read as black.
        /// </summary>
        public void RemoveIsolatedPixels()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (GetPixel(y, x) == WhiteColor )
                    {
                        if (
                            GetPixel(y - 1, x) == BlackColor && 
                            GetPixel(y + 1, x) == BlackColor && 
                            GetPixel(y, x + 1) == BlackColor && 
                            GetPixel(y, x - 1) == BlackColor && 
                            GetPixel(y - 1, x - 1) == BlackColor && 
                            GetPixel(y + 1, x + 1) == BlackColor && 
                            GetPixel(y - 1, x + 1) == BlackColor && 
                            GetPixel(y + 1, x - 1) == BlackColor
                            )
                        {
                            SetPixel(y, x, BlackColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a black pixel white when all eight neighbours are white; edge pixels never qualify
        /// because outside pixels read as black.
        /// </summary>
        public void FillIsolatedPixels()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (GetPixel(y, x) == BlackColor)
                    {
                        if (
                            GetPixel(y - 1, x) == WhiteColor && 
                            GetPixel(y + 1, x) == WhiteColor && 
                            GetPixel(y, x + 1) == WhiteColor && 
                            GetPixel(y, x - 1) == WhiteColor && 
                            GetPixel(y - 1, x - 1) == WhiteColor && 
                            GetPixel(y + 1, x + 1) == WhiteColor && 
                            GetPixel(y - 1, x + 1) == WhiteColor && 
                            GetPixel(y + 1, x - 1) == WhiteColor
                            )
                        {
                            SetPixel(y, x, WhiteColor);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the array directly, so row and column must be inside the image.
        /// </summary>
        public int GetRed(int row, int column)
        {
            int pix = color[column, row];
            return (pix & 0xFF0000) >> 16;
        }
        public void SetRed(int row, int column, int value)
        {
            int pix = GetPixel(row, column);
            // value is shifted without masking, so it must be 0 to 255 or it spills into other
            // bits.
            pix = (pix & 0x00FFFF) | (value << 16);
            SetPixel(row, column, pix);
        }

        public int GetGreen(int row, int column)
        {
            int pix = color[column, row];
            return (pix & 0x00FF00) >> 8;
        }
        public void SetGreen(int row, int column, int value)
        {
            int pix = GetPixel(row, column);
            pix = (pix & 0xFF00FF) | (value << 8);
            SetPixel(row, column, pix);
        }

        public int GetBlue(int row, int column)
        {
            int pix = color[column, row];
            return (pix & 0x0000FF);
        }
        public void SetBlue(int row, int column, int value)
        {
            int pix = GetPixel(row, column);
            pix = (pix & 0xFFFF00) | value;
            SetPixel(row, column, pix);
        }

        /// <summary>
        /// Must be called before any MarkVisited or IsVisited call, and calling it again clears
        /// every mark.
        /// </summary>
        public void CreateMask()
        {
            visited = new bool[GetWidth(), GetHeight()];
        }

        /// <summary>
        /// Coordinates are truncated, not rounded, unlike GetPixel(PointD).
        /// </summary>
        public void MarkVisited(PointD point)
        {
            visited[(int)point.X, (int)point.Y] = true;
        }
        public void MarkVisited(int x, int y)
        {
            visited[x, y] = true;
        }

        /// <summary>
        /// Negative coordinates are mirrored by Math.Abs and then truncated; the channel mean is
        /// rounded by adding .5, so 255/0/0 gives 85 and white gives 255.
        /// </summary>
        public int GetGray(double row, double column)
        {
            var rowIndex = (int)Math.Abs(row);
            var columnIndex = (int)Math.Abs(column);
            var pix = color[columnIndex, rowIndex];
            int r = (pix & 0xFF0000) >> 16;
            int g = (pix & 0x00FF00) >> 8;
            int b = (pix & 0x0000FF);
            byte avg = (byte)((r) * .3333 + (g) * .3333 + (b) * .3333 + .5);
            return (int)avg;
        }
        public int GetPixel(PointD point)
        {
            // A null point reads as black, which matches GetNeighbor returning null at the edge.
            if (point == null)
                return BlackColor;
            return GetPixel(point.Y, point.X);
        }
        public int GetPixel(double row, double column)
        {
            // Rounds to the nearest pixel, so 2.5 and 3.4 both map to index 3 while 3.6 maps to 4.
            return GetPixel((int)Math.Round(row), (int)Math.Round(column));
        }

        public int GetPixel(int row, int column)
        {
            // Any coordinate outside the grid returns BlackColor instead of throwing.
            if (row >= 0 && column >= 0 && column < color.GetLength(0) && row < color.GetLength(1))
            {
                return color[column, row];
            }
            return BlackColor;
        }
        public void SetPixel(int row, int column, int value)
        {
            // Writes outside the grid are ignored without any signal.
            if (column < color.GetLength(0) && row < color.GetLength(1) && column >= 0 && row >= 0)
            {
                color[column, row] = value;
            }
            return;
        }
        public void SetPixel(PointD point, int value)
        {
            // Truncates X and Y, so it can hit a different pixel than GetPixel(PointD) reads for
            // the same point.
            SetPixel((int)point.Y, (int)point.X, value);
        }
        public bool IsVisited(int x, int y)
        {
            return visited[x, y];
        }
        public bool IsVisited(PointD point)
        {
            return visited[(int)point.X, (int)point.Y];
        }

        /// <summary>
        /// Checks the four side neighbours (directions 1, 3, 5, 7); a missing neighbour at the edge
        /// counts as black through the null case of GetPixel.
        /// </summary>
        public bool HasBlackNeighbor(PointD point)
        {
            if (GetPixel(this.GetNeighbor(point, 1)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(point, 3)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(point, 5)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(point, 7)) == BlackColor)
                return true;
            return false;
        }

        /// <summary>
        /// Directions run clockwise on screen from 1 = +X: 2 is +X+Y, 3 is +Y, 4 is -X+Y, 5 is -X,
        /// 6 is -X-Y, 7 is -Y, 8 is +X-Y, with Y growing downward.
        /// </summary>
        public PointD GetNeighbor(PointD point, int direction)
        {
            if (direction == 1)
            {
                if (point.X < this.GetWidth() - 1)
                    return new PointD(point.X + 1, point.Y);
            }
            if (direction == 8)
            {
                if (point.X < this.GetWidth() - 1 && point.Y > 0)
                    return new PointD(point.X + 1, point.Y - 1);
            }
            if (direction == 7)
            {
                if (point.Y > 0)
                    return new PointD(point.X, point.Y - 1);
            }
            if (direction == 6)
            {
                if (point.X > 0 && point.Y > 0)
                    return new PointD(point.X - 1, point.Y - 1);
            }
            if (direction == 5)
            {
                if (point.X > 0)
                    return new PointD(point.X - 1, point.Y);
            }
            if (direction == 4)
            {
                if (point.X > 0 && point.Y < this.GetHeight() - 1)
                    return new PointD(point.X - 1, point.Y + 1);
            }
            if (direction == 3)
            {
                if (point.Y < this.GetHeight() - 1)
                    return new PointD(point.X, point.Y + 1);
            }
            if (direction == 2)
            {
                if (point.Y < this.GetHeight() - 1 && point.X < GetWidth() - 1)
                    return new PointD(point.X + 1, point.Y + 1);
            }

            // Reached for any direction outside 1 to 8 or for a step that would leave the image.
            return null;
        }
        #endregion
    }
}
