/*
 * Builds a 256-bin histogram of per-pixel gray levels, taken as the rounded mean of red, green and
 * blue, along with its cumulative sums and the rounded mean level. It then uses these either to
 * pick a binarization threshold or to remap the image's pixels in place by contrast stretching or
 * equalization. The counts are taken once, in the constructor; the remapping methods change the
 * image but not histogram, cumulative or averageLevel, so later calls still see the original
 * distribution.
 */
using System;
using SELTANIA.Vision;

namespace ErrorCorrection{
	/// <summary>
	/// 濃淡画像から２値化するための閾値探索を行うためのクラス
	/// </summary>
	public class Histogram{
		private RImage	image;
		private int	levels = 256;
		private long[]	histogram = null;
		private long[]	cumulative = null;
		private long	averageLevel=0;
		
		public Histogram(SELTANIA.Vision.RImage source){
			histogram = new long[levels];
			cumulative = new long[levels];
			image = source;
			int width = image.GetWidth();
			int height = image.GetHeight();
			int count=0;
			int column;
			int row;

			for (column = 0; column < width; column++) {
				for (row = 0; row < height; row++) {
					count++;
					int pixel = image.GetPixel(row, column);
					int red = (pixel & 16711680) >> 16;
					int green = (pixel & 65280) >> 8;
					int blue = pixel & 255;
					// Each channel has weight 0.3333, and 0.5 is added so the int cast rounds;
					// pure white gives 255*0.9999+0.5 = 255.47, which falls in bin 255.
					double gray = red* 0.3333 + green* 0.3333 + blue* 0.3333 + 0.5;
					histogram[(int)gray]++;
					averageLevel += (int)gray;
				}
			}
			averageLevel = (int)System.Math.Round((double)averageLevel / count);
			
			cumulative[0] = histogram[0];
			for(int level=1;level<histogram.GetLength(0);level++){
				cumulative[level]=histogram[level]+cumulative[level-1];
			}
		}
		
		/// <summary>
		/// Iterative intermeans: starting at 128, the new threshold is the truncated midpoint of
		/// the mean level below the old one and the mean level at or above it. This repeats until
		/// the value stops changing or 41 passes have run, and an empty side uses the previous
		/// threshold as its mean. Example: half the pixels at 50 and half at 200 give (50+200)/2 =
		/// 125, the next pass returns 125 again, and the loop stops.
		/// </summary>
		public int ComputeThreshold(){
			long previous = 0, threshold = 128, weight=0;
			double lowerMean=0, upperMean=0;
			int iterations = 0;
			long position = 0;

			try {
				do {
					iterations++;
					previous = threshold;
					lowerMean = upperMean = 0;
					weight = 0;
					long level;
					for(level=0; level<previous; level++){
						lowerMean += histogram[level]*level;
						weight += histogram[level];
					}
					if(weight==0){ lowerMean=previous;} else { lowerMean /= weight;}
					weight=0;
					for(level=previous;level<levels;level++){
						position = level;
						upperMean += histogram[level]*level;
						weight += histogram[level];
					}
					if(weight==0){ upperMean=previous; } else { upperMean /= weight;}
					threshold = (int)((lowerMean + upperMean) / 2);
				} while (threshold !=previous && iterations <= 40);
			} catch (System.Exception error) {
				System.Console.WriteLine(error.Message + TextResources.StringTable.GetString167() + position);
			}
			return (int)threshold;
		}

		// Automatic Tuning of the color threshold value
		// PARAMETER : Percentage of search
		public void StretchContrast(){
			int	minVal = 0;		// Variable to keep a minimum color threshold
			int	maxVal = 0;		// Variable to keep the maximum color threshold
			double	percentage = 10;	// Rate for the automatic adjustment of the area(%)
			// area point
			int	area;			// Number of pixels cut off at each end
			if( percentage > 0.0 ){
				// Dividing by 200 splits the rate between the two ends, so 5% of the pixels are
				// cut from the dark side and 5% from the bright side.
				area = (int)( image.GetWidth() * image.GetHeight() * percentage / 200 );
			}else{
				area = 0;
			}
			// from the low end
			int	i = -1;
			long	sum = 0;
			bool	LoopFlag = false;
			do{
				i++;
				sum = sum + histogram[i];
				LoopFlag = ( sum > area );
			}while(!LoopFlag && i < levels - 1);

			minVal = i;

			// from the high end
			i = levels;
			sum = 0;
			do{
				i--;
				sum = sum + histogram[i];
				LoopFlag = ( sum > area );
			}while(!LoopFlag && 0 < i);

			maxVal = i;

			// Nothing to stretch if the maximum is not above the minimum
			if(maxVal <= minVal)return;
			int[] table = new int[levels];
			
			for(i=0;i<levels;i++){
				int value = i-minVal;
				// Maps minVal to 0 and maxVal to 256, clamped to 255; with minVal 20 and maxVal
				// 220, level 120 gives 256*100/200 = 128.
				value = (int)(256.0 * value/(maxVal-minVal));
				if(value<0)value=0;
				if(value>255)value=255;
				table[i] = value;
			}
			
			// Apply the table to each color of each pixel
			int width = image.GetWidth();
			int height = image.GetHeight();
			for(int column=0;column<width;column++){
				for(int row=0;row<height;row++){
 					
 					int pixel = image.GetPixel(row,column);
 					int red = ( pixel & 0x00ff0000 ) >> 16;
    				int green = ( pixel & 0x0000ff00 ) >>8;
    				int blue = pixel & 0x000000ff;
    				
    				red = table[red];
    				green = table[green];
    				blue = table[blue];
					
 					// Each channel goes through the table separately, and the pixel is repacked
 					// with the top byte zero.
 					pixel = ((red << 16) +(green << 8) +blue);
					image.SetPixel(row,column,pixel);
 					
				}
			}
		}
		
		public int GetAverageLevel(){
			return (int)averageLevel;
		}
		
		public void EqualizeHistogram(){
			int width = image.GetWidth();
			int height = image.GetHeight();
			int[] table = new int[levels];
			long sum = 0;
			// Each level maps to its cumulative share of all pixels, scaled to 0..255; if half the
			// pixels are at or below level 10, then table[10] = Round(127.5) = 128.
			double ratio = (double)(levels-1) / (double)(width*height);    // ポイント数=255 / 全ピクセル数
			for(int level=0;level<levels;level++){
				sum+=histogram[level];
				table[level] = (int)System.Math.Round(sum * ratio);
			}
			for(int column=0;column<width;column++){
				for(int row=0;row<height;row++){
					int pixel = image.GetPixel(row,column);
					int red = table[( pixel & 0x00ff0000 ) >> 16];
					int green = table[( pixel & 0x0000ff00 ) >>8];
					int blue = table[pixel & 0x000000ff];
					image.SetPixel(row,column,(red << 16) +(green << 8) +blue);
				}
			}
		}
		
	}
}
