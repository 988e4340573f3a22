using System;

namespace ErrorCorrection
{
	/// <summary>
	/// 始点と終点で示される座標から作成されるブレセンハムアルゴリズムをベースとした
	/// 直線を引くのに使用するステッピングアルゴリズム有するクラス
	/// </summary>
	public class LineRasterizer{
		/// <summary>
		/// 始点の座標(x,y)
		/// </summary>
		private int startX=0;
		private int startY=0;
		
		/// <summary>
		/// 終点の座標(x,y)
		/// </summary>
		private int endX=0;
		private int endY=0;
		
		/// <summary>
		/// x方向の1ステップの移動距離
		/// </summary>
		private double stepX=999999;
		
		/// <summary>
		/// y方向の1ステップの移動距離
		/// </summary>
		private double stepY =999999;
		
		/// <summary>
		/// 始点と終点で示されるx方向の距離
		/// </summary>
		private double deltaX =0;
		
		/// <summary>
		/// 始点と終点で示されるy方向の距離
		/// </summary>
		private double deltaY =0;
		
		/// <summary>
		/// x,y方向の限界移動距離に対する移動実体距離の比率
		/// </summary>
		private double scale=1;
		
		/// <summary>
		/// x方向に実際に移動した距離
		/// </summary>
		private double movedX = 0;
		
		/// <summary>
		/// y方向に実際に移動した距離
		/// </summary>
		private double movedY = 0;
		
		public static LineRasterizer FromSegment(Segment segment){
			return new LineRasterizer((int)segment.StartX,(int)segment.StartY,(int)segment.EndX,(int)segment.EndY);
		}
		
		/// <summary>
		/// Segment coordinates are truncated to int; ratio limits how far along the line NextPixel
		/// goes.
		/// </summary>
		public static LineRasterizer FromSegmentScaled(Segment segment,double ratio){
			LineRasterizer rasterizer = FromSegment(segment);
			rasterizer.scale = ratio;
			return rasterizer;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x1">始点x座標</param>
		/// <param name="y1">始点y座標</param>
		/// <param name="x2">終点x座標</param>
		/// <param name="y2">終点y座標</param>
		public LineRasterizer(int x1, int y1, int x2, int y2)
		{
			this.Reset(x1,y1,x2,y2,1);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x1">始点x座標</param>
		/// <param name="y1">始点y座標</param>
		/// <param name="x2">終点x座標</param>
		/// <param name="y2">終点y座標</param>
		/// <param name="ratio">移動距離に対する比率</param>
		public void Reset(int x1, int y1, int x2, int y2,double ratio){
			this.startX=x1;
			this.startY=y1;
			this.endX=x2;
			this.endY=y2;
			this.scale=ratio;
			this.deltaX=x2-x1;
			this.deltaY=y2-y1;
			// Equal start and end get 0.1 steps, so the first NextPixel already returns null.
			if(deltaX==0 && deltaY==0){
				stepY=0.1;
				stepX=0.1;
			}else{
				// The longer axis steps exactly 1 and the other by the ratio of the deltas; a tie
				// takes x as the longer axis.
				if(Math.Abs(deltaY)>Math.Abs(deltaX)){
					stepY=1;
					stepX=Math.Abs(deltaX)/Math.Abs(deltaY);
				}else{
					stepX=1;
					stepY=Math.Abs(deltaY)/Math.Abs(deltaX);
				}
			}
			// Signs are applied after sizes computed from absolute deltas.
			if(deltaY<0)stepY*=-1;
			if(deltaX<0)stepX*=-1;
			movedY=0;
			movedX=0;
		}
		
		/// <summary>
		/// 次の座標を求める
		/// </summary>
		/// <returns>次の座標（終点を越えた場合は null）</returns>
		public PointD NextPixel(){
			// The start is never returned. Example: (0,0) to (4,2) yields (1,0.5), (2,1), (3,1.5),
			// (4,2), then null; with scale 0.5 it stops after (2,1). Values are not rounded.
			this.movedY += this.stepY;
			this.movedX +=this.stepX;
			if( Math.Abs(this.movedY) > Math.Abs(this.deltaY*this.scale) )return null;
			if( Math.Abs(this.movedX) > Math.Abs(this.deltaX*this.scale) )return null;
			return new PointD(this.startX+this.movedX,this.startY+this.movedY);
		}
	}
}
