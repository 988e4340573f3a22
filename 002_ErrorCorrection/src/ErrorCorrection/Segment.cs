using System;
using System.Drawing;

namespace ErrorCorrection{
	
	/// <summary>
	/// A Class representing a line segment
	/// </summary>
	
	public class Segment{
		
		/*** Linear expression
		  * 
		  *  ax + by + c = 0
		  * */
		
		/// <summary>
		/// Angle of the line segment direction vector (degrees)
		/// </summary>
		internal double Angle = 0;

		/// <summary>
		/// Gradient (0 for vertical or horizontal lines)
		/// </summary>
		internal double Slope = 0;
		
		/// <summary>
		/// Straight length
		/// </summary>
		internal double Length = 0;
		
		internal double CoefficientA = 0;  // a parameter of the line equation
		internal double CoefficientB = 0;  // b parameter of the line equation
		internal double CoefficientC = 0;   // c parameter of the line equation
		/// <summary>
		/// start coordinate
		/// </summary>
		public double StartX = 0;
		public double StartY = 0;
		/// <summary>
		/// End coordinate
		/// </summary>
		public double EndX = 0;
		public double EndY = 0;
		public double Thickness = 0;
		public bool IsFlagged=false;
		
		
		/// <summary>
		/// The line is kept as ax + by + c = 0 with a = dy, b = -dx, c = endX*startY - startX*endY.
		/// Example: (0,0)-(10,0) gives a=0, b=-10, c=0.
		/// </summary>
		public Segment(double startX,double startY, double endX, double endY){
			StartX = startX;
			EndX = endX;
			StartY = startY;
			EndY = endY;
			CoefficientA=endY-startY;
			CoefficientB=startX-endX;
			CoefficientC = -(startX-endX)*startY + (startY-endY)*startX;
			// float precision, so the zero tests and Length use float values.
			float dx = (float)(endX-startX);
			float dy = (float)(endY-startY);
			// Angles lie in (-90, 270]: Atan gives (-90, 90) and only negative dx adds 180.
			// Example: (0,0)-(1,-1) gives -45, not 315.
			if(dx==0){
				Angle = 90;
				if(endY<startY)Angle = 270;
				Slope=0;
				Length = System.Math.Abs(dy);
			}else if(dy==0){
				Angle = 0;
				if(endX<startX)Angle = 180;
				Slope=0;
				Length = System.Math.Abs(dx);
			}else{
				Angle = AngleMath.ToDegrees(System.Math.Atan(dy/dx));
				if(dy<0 && dx<0)Angle+=180;
				if(dy>=0 && dx<0)Angle+=180;
				Slope = dy/dx;
				Length = System.Math.Sqrt(dy*dy+dx*dx);
			}
			
		}
		/// <summary>
		/// Segment from the start to the point at the given distance along the direction
		/// </summary>
		/// <param name="distance">distance</param>
		/// <returns>Shortened segment</returns>
		public Segment ShortenTo(double distance){
			// Distances beyond Length give a longer segment on the same line.
			PointD end = this.PointAt(distance);
			return new Segment(StartX,StartY,end.X,end.Y);
		}
		/// <summary>
		/// Length of the segment
		/// </summary>
		/// <returns></returns>
		public double GetLength(){
			return Length;
		}
		/// <summary>
		/// Gets the gradient
		/// </summary>
		/// <returns></returns>
		public double GetSlope(){
			return Slope;
		}
		/// <summary>
		/// Angle of the direction (degrees)
		/// </summary>
		/// <returns></returns>
		public double GetAngle(){
			return Angle;
		}
		/// <summary>
		/// Methods to retrieve the coordinates reached when moving the given distance
		/// from the start in the direction of the segment
		/// </summary>
		/// <param name="distance">Distance from the start</param>
		/// <returns>Point at that distance</returns>
		public PointD PointAt(double distance){
			// A zero Length divides by zero and yields NaN coordinates.
			double x= StartX+(distance/Length)*(EndX-StartX);
			double y= StartY+(distance/Length)*(EndY-StartY);
			return new PointD(x,y);
		}
		/// <summary>
		/// Method to get the middle coordinates
		/// </summary>
		/// <returns></returns>
		public PointD GetMidpoint(){
			double x= StartX+0.5*(EndX-StartX);
			double y= StartY+0.5*(EndY-StartY);
			return new PointD(x,y);
		}
		/// <summary>
		/// Determines whether the other segment is near, within 10% of its length
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool IsNear(Segment other){
			return this.IsNearWithin(other,0.1);
		}
		/// <summary>
		/// Determines whether the other segment's midpoint lies within the given fraction
		/// of its length from this segment's perpendicular line
		/// </summary>
		/// <param name="other">segment checked</param>
		/// <param name="ratio">fraction of the length</param>
		/// <returns>if within range, then true</returns>
		public bool IsNearWithin(Segment other,double ratio){
			// The perpendicular passes through this midpoint, so the distance is the other
			// midpoint's offset along this segment; the limit scales with the other length.
			// Example: this (0,0)-(100,0), other midpoint (60,5), length 200: 10 < 20, true.
			Segment perpendicular = this.GetPerpendicularLine();
			double distance = perpendicular.DistanceTo(other.GetMidpoint());
			double limit = ratio*System.Math.Abs(other.GetLength());
			return distance<limit;
		}
		/// <summary>
		/// Method for obtaining the intersection
		/// </summary>
		/// <param name="other">other line</param>
		/// <returns>intersection point</returns>
		public PointD IntersectWith(Segment other){
			double a1, a2, b1, b2, c1, c2, determinant;
			
			/*** Linear equation
			 *  ax + by + c = 0
			 *  obtains the parameters a, b, c
			 * */
			a1 = this.EndY-this.StartY;					// a ( front.y- start.y )
			b1 = this.StartX-this.EndX;					// b ( start.x- front.x )
			c1 = (this.EndX * this.StartY) - (this.StartX * this.EndY);	// c ( front.x * start.y )- ( start.x * front.y )
			a2 = other.EndY-other.StartY;						// a [next.y - next-start.y]
			b2 = other.StartX-other.EndX;						// b [start.x-next.x]
			c2 = (other.EndX * other.StartY)-(other.StartX * other.EndY); // c [next.x * next-start.y] - [start a.x * next.y]
			
			/*** 連立方程式の解を求める
			  * 
			  *			| b[0]  c[0]  |
			  * 	      y = | b[1]  c[1]  |   /   | a[0]   b[0]  |
			  *                | a[0]  b[0]  |
			  *                | a[1]  b[1]  |
			  * 
			  */
			determinant = (a1*b2) - (a2*b1);
			// Only an exactly zero determinant throws; nearly parallel lines give very distant
			// points. Lines are infinite, so the point may lie outside both segments.
			if(determinant==0)throw new Exception(TextResources.StringTable.GetString162());
			double x = ((b1*c2) - (b2*c1))/determinant;
			double y = ((a2*c1) - (a1*c2))/determinant;
			return new PointD(x,y);
		}
		/// <summary>
		/// Distance between a point and the straight line
		/// </summary>
		/// <param name="point">point measured</param>
		/// <returns>Distance</returns>
		public double DistanceTo(PointD point){
			// Example: for (0,0)-(10,0) and point (5,3), |-30| / 10 = 3. If start equals end, a
			// and b are zero and the result is NaN.
			return System.Math.Abs( this.CoefficientA*point.X + this.CoefficientB*point.Y + this.CoefficientC ) / System.Math.Sqrt( this.CoefficientA*this.CoefficientA + this.CoefficientB*this.CoefficientB );
		}
		/// <summary>
		/// Line from the midpoint, at a right angle to this segment, of the given length
		/// </summary>
		/// <param name="length">Vertical length</param>
		/// <returns>Perpendicular line</returns>
		public Segment MakePerpendicular(double length){
			PointD middle = this.GetMidpoint();
			double direction = this.GetAngle();
			// With y pointing down, +90 turns clockwise on screen. The start keeps the exact
			// midpoint; the end is truncated to int.
			direction+=90;
			if(direction>=360)direction-=360;
			return FromPoints(middle , new PointD( (int)(middle.X + length*System.Math.Cos(AngleMath.ToRadians(direction)) ) , (int)(middle.Y + length*System.Math.Sin(AngleMath.ToRadians(direction))) ) );
		}
		/// <summary>
		/// Line from the specified coordinates, at a right angle (+90 degrees) to this segment, of the given length
		/// </summary>
		/// <param name="origin">coordinates</param>
		/// <param name="length">Vertical length</param>
		/// <returns>Perpendicular line</returns>
		public Segment PerpendicularFrom(PointD origin,double length){
			double direction= this.GetAngle();
			direction+=90;
			if(direction>=360)direction-=360;
			return FromPoints(origin , new PointD( (int)(origin.X + length*System.Math.Cos(AngleMath.ToRadians(direction)) ) , (int)(origin.Y + length*System.Math.Sin(AngleMath.ToRadians(direction))) ) );
		}
		/// <summary>
		/// Line from the specified coordinates, at a right angle (-90 degrees) to this segment, of the given length
		/// </summary>
		/// <param name="origin">coordinates</param>
		/// <param name="length">Vertical length</param>
		/// <returns>Perpendicular line</returns>
		public Segment PerpendicularOpposite(PointD origin,double length){
			double direction= this.GetAngle();
			direction-=90;
			if(direction<0)direction+=360;
			return FromPoints(origin , new PointD( (int)(origin.X + length*System.Math.Cos(AngleMath.ToRadians(direction)) ) , (int)(origin.Y + length*System.Math.Sin(AngleMath.ToRadians(direction))) ) );
		}
		/// <summary>
		/// Segment built from the points offset at a right angle to both sides of the start
		/// </summary>
		/// <param name="distance">Vertical length</param>
		/// <returns>Resulting segment</returns>
		public Segment ExtendStart(double distance){
			// Runs from the -90 side to the +90 side; ExtendEnd runs the other way. Truncation can
			// make the length differ slightly from 2 * distance.
			PointD first = this.OffsetPoint(this.StartX,this.StartY,false,distance);
			PointD second = this.OffsetPoint(this.StartX,this.StartY,true,distance);
			return FromPoints(first,second);
		}
		/// <summary>
		/// Segment built from the points offset at a right angle to both sides of the end
		/// </summary>
		/// <param name="distance">Vertical length</param>
		/// <returns>Resulting segment</returns>
		public Segment ExtendEnd(double distance){
			PointD first = this.OffsetPoint(this.EndX,this.EndY,true,distance);
			PointD second = this.OffsetPoint(this.EndX,this.EndY,false,distance);
			return FromPoints(first,second);
		}
		/// <summary>
		///  Point at the given distance from (x, y), at a right angle to this segment
		/// </summary>
		/// <param name="x">Start or end point x</param>
		/// <param name="y">Start or end point y</param>
		/// <param name="clockwise">true: +90 degrees, false: -90 degrees</param>
		/// <param name="distance">Distance</param>
		/// <returns>point at the distance at a right angle</returns>
		public PointD OffsetPoint(double x,double y,bool clockwise,double distance){
			double direction = this.GetAngle();
			if(clockwise){
				direction += 90;
				if( direction>=360)direction-=360;
			}else{
				direction -= 90;
				if( direction <0)direction+=360;
			}
			
			return new PointD((int) ( x + distance * System.Math.Cos( AngleMath.ToRadians(direction) ) ),(int) ( y + distance * System.Math.Sin( AngleMath.ToRadians(direction) ) ));
		}
		/// <summary>
		/// Line from the midpoint, at a right angle to this segment, 500 pixels long
		/// </summary>
		/// <returns>Perpendicular line</returns>
		public Segment GetPerpendicularLine(){
			// IsNearWithin and IsAlignedWith use it only as an infinite line, so 500 matters only
			// for how closely the truncated end keeps the direction.
			return this.MakePerpendicular(500);
		}
		/// <summary>
		/// Overlap check (always false)
		/// </summary>
		/// <param name="other">segment checked</param>
		/// <param name="count">number</param>
		/// <returns>false</returns>
		public bool Overlaps(Segment other,int count){
			return false;
		}
		/// <summary>
		/// Method to get the start point coordinates
		/// </summary>
		/// <returns>return start point</returns>
		public PointD GetStartPoint(){
			// A new PointD each call; changing it leaves the segment unchanged.
			return new PointD(this.StartX,this.StartY);
		}
		/// <summary>
		/// Method to get the end point coordinates
		/// </summary>
		/// <returns>return end point</returns>
		public PointD GetEndPoint(){
			return new PointD(this.EndX,this.EndY);
		}
		public void PrintDebug(){
			System.Console.WriteLine(TextResources.StringTable.GetString163() + this.Slope);
			System.Console.WriteLine(TextResources.StringTable.GetString164() + this.Angle);
		}
		
		public static Segment FromPoints(PointD start,PointD end)
		{
			return new Segment(start.X,start.Y,end.X,end.Y);
		}
		
		public override System.String ToString(){
			return this.StartX+TextResources.StringTable.GetString160()+this.StartY+TextResources.StringTable.GetString161()+this.EndX+TextResources.StringTable.GetString160()+this.EndY;
		}

	}
	
	
}
