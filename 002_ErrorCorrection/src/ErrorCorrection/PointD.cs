using System;
using System.Drawing;

namespace ErrorCorrection{
	/// <summary>
	/// 座標を示すクラス
	/// </summary>
	public class PointD{
		public double X = 0;
		public double Y = 0;
		
		public PointD(double x,double y){
			X=x;
			Y=y;
		}
		
		/// <summary>
		/// Method to obtain the distance between the points
		/// </summary>
		/// <param name="other">Other point</param>
		/// <returns>Distance</returns>
		public double DistanceTo(PointD other){
			return System.Math.Sqrt( (other.X-X)*(other.X-X) + (other.Y-Y)*(other.Y-Y) );
		}
		
		public override String ToString(){
			return TextResources.StringTable.GetString165() + this.X+TextResources.StringTable.GetString151()+this.Y+TextResources.StringTable.GetString166();
		}
		/// <summary>
		///  Point at the given distance from (x, y) in the given direction
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="angle">direction in degrees</param>
		/// <param name="distance"></param>
		/// <returns></returns>
		public PointD OffsetPolar(double x,double y,double angle,double distance){
					// Uses the x and y arguments, not this point. The angle is folded once and
					// results truncate toward zero: (0,0), 45 degrees, 10 gives (7,7).
					double direction=angle;
					if(direction>=360)direction-=360;
					if(direction<=-360)direction+=360;
					return new PointD((int) ( x + distance * System.Math.Cos( AngleMath.ToRadians(direction) ) ),(int) ( y + distance * System.Math.Sin( AngleMath.ToRadians(direction) ) ));
		}
		
	}
}
