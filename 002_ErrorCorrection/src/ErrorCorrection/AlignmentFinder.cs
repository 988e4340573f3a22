using System;
using SELTANIA.Vision;
using SELTANIA.Vision.Util;
using TextResources;

namespace ErrorCorrection
{
    /**
    * Finds the centre of an alignment pattern (a dark module inside a light
    * 3 x 3 ring inside a dark 5 x 5 ring) near the point where it is expected
    */
    public class AlignmentFinder
    {
        /// <summary>
        /// Stays at the estimate unless Search finds a pattern within range.
        /// </summary>
        private PointD center = null;

        private int moduleColumn = 0;

        private int moduleRow = 0;

        /**
        * With search false the estimate is taken as the centre; else the
        * nearest alignment pattern within three modules of it, or the
        * estimate where there is none
        */
        public AlignmentFinder(RImage image, PointD estimate, double moduleSize, bool search)
        {
            this.center = estimate;
            if (search)
            {
                this.Search(image, estimate, moduleSize);
            }
        }

        private void Search(RImage image, PointD estimate, double moduleSize)
        {
            // The examined points are collected only when this debug property is on, and they are
            // shown in the preview window after the scan.
            bool debugFinder = SystemProperties.getProperty(StringTable.GetString172(), StringTable.GetString33()).Equals(StringTable.GetString34());
            ObjectList examined = new ObjectList();
            // The search square reaches three modules each way. For example, 5-pixel modules give
            // a radius of 15 and a 31 x 31 square.
            int radius = (int)Math.Ceiling(moduleSize * 3);
            // A negative value means no pattern has been accepted yet, so the first one found
            // always wins.
            double bestDistance = -1;

            // Starts a fresh visited mask for the IsVisited check below.
            image.CreateMask();
            for (int y = (int)estimate.Y - radius; y <= (int)estimate.Y + radius; y++)
            {
                for (int x = (int)estimate.X - radius; x <= (int)estimate.X + radius; x++)
                {
                    // The square can overhang the image edge near a border, so off-image points
                    // are skipped.
                    if (x < 0 || y < 0 || x >= image.GetWidth() || y >= image.GetHeight()) continue;

                    PointD point = new PointD(x, y);
                    if (debugFinder) examined.Append(point);

                    // In this binarized image WhiteColor marks dark pixels, so only a dark
                    // candidate centre is tested.
                    if (image.GetPixel(point) == RImage.WhiteColor && !image.IsVisited(point) && this.IsPatternCenter(image, point, moduleSize))
                    {
                        PointChain chain = new PointChain(image, point);
                        double distance = chain.GetCentroid().DistanceTo(estimate);
                        // A module covers about moduleSize squared pixels, so a region of more
                        // than three modules is too big to be the centre module. With 5-pixel
                        // modules the limit is 75 pixels.
                        if (chain.GetPointCount() <= 3 * moduleSize * moduleSize && (bestDistance < 0 || distance < bestDistance))
                        {
                            bestDistance = distance;
                            this.center = chain.GetCentroid();
                        }
                    }
                }
            }

            if (debugFinder)
            {
                PreviewForm.Instance.ShowPoints(image, examined, StringTable.GetString149());
            }
        }

        /**
        * Checks along the rows and columns through the point for a dark module
        * of about one module, a light run of about one module on each side
        * and a dark run beyond it
        */
        private bool IsPatternCenter(RImage image, PointD point, double moduleSize)
        {
            int[] right = this.CountRuns(image, point, 1, 0, moduleSize);
            int[] left = this.CountRuns(image, point, -1, 0, moduleSize);
            int[] down = this.CountRuns(image, point, 0, 1, moduleSize);
            int[] up = this.CountRuns(image, point, 0, -1, moduleSize);

            // The rasterizer does not return its start pixel, so the point itself is added once to
            // the two half-runs. The outer dark run only needs to start, because it may be cut off
            // by the four-module limit.
            return this.IsModule(right[0] + left[0] + 1, moduleSize) && this.IsModule(down[0] + up[0] + 1, moduleSize)
                && this.IsModule(right[1], moduleSize) && this.IsModule(left[1], moduleSize)
                && this.IsModule(down[1], moduleSize) && this.IsModule(up[1], moduleSize)
                && right[2] > 0.4 * moduleSize && left[2] > 0.4 * moduleSize
                && down[2] > 0.4 * moduleSize && up[2] > 0.4 * moduleSize;
        }

        private bool IsModule(int length, double moduleSize)
        {
            // The bound is exclusive on both ends. With 5-pixel modules it accepts lengths 3 to 9.
            return length > 0.4 * moduleSize && length < 2 * moduleSize;
        }

        /**
        * Lengths of the dark, light and dark runs that follow the point
        * in the given direction, within four modules
        */
        private int[] CountRuns(RImage image, PointD point, int stepX, int stepY, double moduleSize)
        {
            int[] runs = new int[3];
            // Four modules reach past the light ring into the outer dark ring. With 5-pixel
            // modules that is 20 pixels.
            int limit = (int)Math.Ceiling(moduleSize * 4);
            LineRasterizer rasterizer = new LineRasterizer((int)point.X, (int)point.Y, (int)point.X + stepX * limit, (int)point.Y + stepY * limit);
            int run = 0;
            for (PointD next = rasterizer.NextPixel(); next != null; next = rasterizer.NextPixel())
            {
                bool dark = image.GetPixel(next) == RImage.WhiteColor;
                // Even run indices expect dark pixels and odd ones light. If the first pixel is
                // already light, run 0 stays 0.
                if (dark != (run % 2 == 0))
                {
                    run++;
                    // Stops before a fourth run, which would index past the array.
                    if (run > 2) break;
                }
                runs[run]++;
            }
            return runs;
        }

        public PointD GetCenter()
        {
            return this.center;
        }

        public int GetModuleColumn()
        {
            return this.moduleColumn;
        }

        public void SetModuleColumn(int value)
        {
            this.moduleColumn = value;
        }

        public int GetModuleRow()
        {
            return this.moduleRow;
        }

        public void SetModuleRow(int value)
        {
            this.moduleRow = value;
        }
    }
}
