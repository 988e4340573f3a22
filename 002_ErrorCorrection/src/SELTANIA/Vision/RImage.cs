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
        private bool[,] hp = null;
        private int[,] color = null;
        private int width = 0;
        private int height = 0;
        public static int WhiteColor = 16777215;
        public static int BlackColor = 0;
        private Bitmap lB = null;
        #endregion

        #region Constructor
        public RImage(Bitmap image)
        {
            this.lB = image;
            width = image.Width;
            height = image.Height;
            color = new int[width, height];

            // lock the bitmap
            BitmapData bitmapData;
            Rectangle rect = new Rectangle(0, 0, width, height);
            bitmapData = image.LockBits(rect, ImageLockMode.ReadOnly, image.PixelFormat);

            int bpp = 3; // this trick only works if image is 24bpp without alpha value
            if (image.PixelFormat == PixelFormat.Format32bppArgb) bpp = 4;

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    try
                    {
                        var R = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp + 2) & 0xFF;
                        var G = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp + 1) & 0xFF;
                        var B = (int)Marshal.ReadByte(bitmapData.Scan0, bitmapData.Stride * y + x * bpp) & 0xFF;

                        color[x, y] = (R << 16) + (G << 8) + B;
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine(exp.Message);
                    }
                }
            }
            image.UnlockBits(bitmapData); // dont forget to unlock
        }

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
            return lB;
        }
        #endregion

        #region Methods
        public RImage CopyWithWhiteBackground()
        {
            Bitmap copy = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            Graphics graphics = Graphics.FromImage(copy);
            graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, width, height));
            graphics.DrawImage(lB, 0, 0);
            graphics.Dispose();
            return new RImage(copy);
        }

        public void RemoveThinLines()
        {
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (GetPixel(y, x) == WhiteColor)
                    {
                        if (GetPixel(y - 1, x) == BlackColor)
                        {
                            // and there is something above...
                            bool something_above = GetPixel(y, x + 1) == WhiteColor || GetPixel(y - 1, x + 1) == WhiteColor || GetPixel(y + 1, x + 1) == WhiteColor;
                            // and below...
                            bool something_below = GetPixel(y, x - 1) == WhiteColor || GetPixel(y - 1, x - 1) == WhiteColor || GetPixel(y + 1, x - 1) == WhiteColor;
                            // and both?
                            
                            if (something_above && something_below)
                            {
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

        public int GetRed(int x, int y)
        {
            int pix = color[y, x];
            return (pix & 0xFF0000) >> 16;
        }
        public void SetRed(int x, int y, int r)
        {
            int pix = GetPixel(x, y);
            pix = (pix & 0x00FFFF) | (r << 16);
            SetPixel(x, y, pix);
        }

        public int GetGreen(int x, int y)
        {
            int pix = color[y, x];
            return (pix & 0x00FF00) >> 8;
        }
        public void SetGreen(int x, int y, int r)
        {
            int pix = GetPixel(x, y);
            pix = (pix & 0xFF00FF) | (r << 8);
            SetPixel(x, y, pix);
        }

        public int GetBlue(int x, int y)
        {
            int pix = color[y, x];
            return (pix & 0x0000FF);
        }
        public void SetBlue(int x, int y, int r)
        {
            int pix = GetPixel(x, y);
            pix = (pix & 0xFFFF00) | r;
            SetPixel(x, y, pix);
        }

        public void CreateMask()
        {
            hp = new bool[GetWidth(), GetHeight()];
        }

        public void MarkVisited(PointD a)
        {
            hp[(int)a.X, (int)a.Y] = true;
        }
        public void MarkVisited(int x, int y)
        {
            hp[x, y] = true;
        }

        public int GetGray(double x, double y)
        {
            var xx  = (int)Math.Abs(x);
            var yy = (int)Math.Abs(y);
            var pix = color[yy, xx];
            int r = (pix & 0xFF0000) >> 16;
            int g = (pix & 0x00FF00) >> 8;
            int b = (pix & 0x0000FF);
            byte avg = (byte)((r) * .3333 + (g) * .3333 + (b) * .3333 + .5);
            return (int)avg;
        }
        public int GetPixel(PointD p)
        {
            if (p == null)
                return BlackColor;
            return GetPixel(p.Y, p.X);
        }
        public int GetPixel(double x, double y)
        {
            return GetPixel((int)Math.Round(x), (int)Math.Round(y));
        }

        public int GetPixel(int x, int y)
        {
            if (x >= 0 && y >= 0 && y < color.GetLength(0) && x < color.GetLength(1))
            {
                return color[y, x];
            }
            return BlackColor;
        }
        public void SetPixel(int x, int y, int r)
        {
            if (y < color.GetLength(0) && x < color.GetLength(1) && y >= 0 && x >= 0)
            {
                color[y, x] = r;
            }
            return;
        }
        public void SetPixel(PointD p, int r)
        {
            SetPixel((int)p.Y, (int)p.X, r);
        }
        public bool IsVisited(int x, int y)
        {
            return hp[x, y];
        }
        public bool IsVisited(PointD a)
        {
            return hp[(int)a.X, (int)a.Y];
        }

        public bool HasBlackNeighbor(PointD pt)
        {
            if (GetPixel(this.GetNeighbor(pt, 1)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(pt, 3)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(pt, 5)) == BlackColor)
                return true;
            if (GetPixel(this.GetNeighbor(pt, 7)) == BlackColor)
                return true;
            return false;
        }

        public PointD GetNeighbor(PointD p, int w)
        {
            if (w == 1)
            {
                if (p.X < this.GetWidth() - 1)
                    return new PointD(p.X + 1, p.Y);
            }
            if (w == 8)
            {
                if (p.X < this.GetWidth() - 1 && p.Y > 0)
                    return new PointD(p.X + 1, p.Y - 1);
            }
            if (w == 7)
            {
                if (p.Y > 0)
                    return new PointD(p.X, p.Y - 1);
            }
            if (w == 6)
            {
                if (p.X > 0 && p.Y > 0)
                    return new PointD(p.X - 1, p.Y - 1);
            }
            if (w == 5)
            {
                if (p.X > 0)
                    return new PointD(p.X - 1, p.Y);
            }
            if (w == 4)
            {
                if (p.X > 0 && p.Y < this.GetHeight() - 1)
                    return new PointD(p.X - 1, p.Y + 1);
            }
            if (w == 3)
            {
                if (p.Y < this.GetHeight() - 1)
                    return new PointD(p.X, p.Y + 1);
            }
            if (w == 2)
            {
                if (p.Y < this.GetHeight() - 1 && p.X < GetWidth() - 1)
                    return new PointD(p.X + 1, p.Y + 1);
            }

            return null;
        }
        #endregion
    }
}
