using System;
using System.Drawing;
using System.Drawing.Imaging;
using SELTANIA.Vision;

namespace ErrorCorrection
{
	/// <summary>
	/// 画像作成ようのクラス
	/// </summary>
	public class OverlayCanvas	{
		private System.Drawing.Bitmap bitmap = null;
		private System.Drawing.Graphics graphics = null;
		private System.Drawing.Color[] palette = new System.Drawing.Color[]{System.Drawing.Color.Red,System.Drawing.Color.Green,System.Drawing.Color.Blue,System.Drawing.Color.Yellow,System.Drawing.Color.Cyan,System.Drawing.Color.Orange,System.Drawing.Color.Pink};
		private int colorIndex=0;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="background">初期に画像化する画像</param>
		public OverlayCanvas(System.Drawing.Image background){
			// Always 800x800: a larger background is cropped, and any area it leaves uncovered
			// stays white.
			int width = 800;
			int height = 800;
			bitmap = new System.Drawing.Bitmap(width,height);
			graphics = System.Drawing.Graphics.FromImage(bitmap);
			graphics.FillRectangle(System.Drawing.Brushes.White,new System.Drawing.Rectangle(0,0,width,height));
			if(background!=null)graphics.DrawImage(background,0,0);
		}
		
		
		
		/// <summary>
		/// Saves an image as a PNG (for the debuging purposes)
		/// </summary>
		/// <param name="image">保存するイメージ</param>
		/// <param name="path">保存するファイル名(ファイルパス)</param>
		public static void SaveImage(System.Drawing.Image image,System.String path){
			// Written as PNG whatever the file extension.
			System.Console.WriteLine(TextResources.StringTable.GetString168()+path);
			image.Save(path,System.Drawing.Imaging.ImageFormat.Png);
		}
		
		/// <summary>
		/// Draws the segments of a list
		/// </summary>
		/// <param name="segments">list of segments</param>
		public void DrawSegments(ObjectList segments){
			for(int index=0;index<segments.GetCount();index++){
				Segment segment = (Segment)segments.GetAt(index);
				// Colour follows the list index and repeats every seven segments; coordinates are
				// truncated.
				using(System.Drawing.Pen pen = new System.Drawing.Pen(palette[index%palette.GetLength(0)]))graphics.DrawLine(pen,(int)segment.StartX,(int)segment.StartY,(int)segment.EndX,(int)segment.EndY);
			}
		}
		
		public void DrawLabel(int x,int y,System.String text){
		}
		
		/// <summary>
		/// Draws a line
		/// </summary>
		/// <param name="segment">display line</param>
		public void DrawSegment(Segment segment){
			// The index advances before drawing, so a canvas's first segment is green, not red.
			colorIndex++;
			colorIndex%=palette.GetLength(0);
			using(System.Drawing.Pen pen = new System.Drawing.Pen(palette[colorIndex]))graphics.DrawLine(pen,(int)segment.StartX,(int)segment.StartY,(int)segment.EndX,(int)segment.EndY);
		}
		/// <summary>
		/// Draws a point
		/// </summary>
		/// <param name="point"></param>
		public void DrawPoint(PointD point){
			colorIndex++;
			colorIndex%=palette.GetLength(0);
			using(System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(palette[colorIndex]))graphics.FillRectangle(brush,(int)point.X,(int)point.Y,1,1);
		}

		/// <summary>
		/// ファイルに書き出す
		/// </summary>
		/// <param name="path">ファイルパス(PNGで生成される)</param>
		public void SaveBitmap(System.String path){
			// After this graphics is null, so the canvas cannot draw again. A failed save only
			// reaches the console.
			graphics.Dispose();
			graphics = null;
			
			try{
				SaveImage(bitmap,path);
			}catch(System.Exception error){
				System.Console.Write(error.StackTrace);
			}
			
		}
		
		
		
	}
	
}
