/*
 * Combines a list of point chains into one line: the constructor takes the start from the first
 * chain's point nearest the origin and the end from the last chain's point farthest from it, then
 * pushes each end outward by the first chain's fit length. Parameters and votes are only stored
 * here, for callers to set and read.
 */
using System;
using System.Drawing;
using SELTANIA.Vision;

namespace ErrorCorrection{
	/// <summary>
	/// Line built from a chain of point chains, with its end points, angle, parameters and votes.
	/// </summary>
	
	public class DetectedLine{
		/// <summary>
		/// Point chains that make up this line
		/// </summary>
		public ObjectList Chain = new ObjectList();
		public PointD StartPoint = new PointD(0,0);
		public PointD ExtendedStart = new PointD(0,0);
		public PointD EndPoint = new PointD(0,0);
		public PointD ExtendedEnd = new PointD(0,0);
		private double[] parameters ;
		
		private int	votes = 0;
		
		private double	angle = 0;
		public double Spread=0;
		
		/// <summary>
		/// The list must be non-empty, and its first chain must already have a primary segment from
		/// RefineSegment, or GetAngle is called on null; the fit length is 0 until then.
		/// </summary>
		public DetectedLine(ObjectList chain){
			Chain = chain;
			PointChain first = (PointChain)chain.GetAt(0);
			PointChain last=(PointChain)chain.GetAt(chain.GetCount()-1);
			double direction=first.GetPrimarySegment().GetAngle()-90;
			angle=direction;
			double length = first.GetFitLength();
			double offsetX = length * System.Math.Cos(AngleMath.ToRadians(direction));
			double offsetY = length * System.Math.Sin(AngleMath.ToRadians(direction));
			StartPoint = first.MinMagnitudePoint;
			// Because direction is the primary angle minus 90, (-offsetY, offsetX) is the fit
			// length along the primary angle itself. Example: angle 90 and length 10 give
			// direction 0, offsetX 10 and offsetY 0, so ExtendedStart is StartPoint moved by (0,
			// 10) and ExtendedEnd is EndPoint moved by (0, -10).
			ExtendedStart = new PointD( System.Math.Round(StartPoint.X-offsetY), System.Math.Round(StartPoint.Y+offsetX));
			EndPoint = last.MaxMagnitudePoint;
			ExtendedEnd = new PointD( System.Math.Round(EndPoint.X+offsetY), System.Math.Round(EndPoint.Y-offsetX));
		}
		public ObjectList GetSegmentList(){
			ObjectList list = new ObjectList();
			for(int index = 0;index<Chain.GetCount();index++){
				PointChain pointChain = (PointChain)Chain.GetAt(index);
				list.Append(pointChain.GetPrimarySegment());
			}
			return list;
		}
		public Segment[] ToSegmentArray(){
			Segment[] segments = new Segment[Chain.GetCount()];
			for(int index=0;index<Chain.GetCount();index++){
				PointChain pointChain = (PointChain)Chain.GetAt(index);
				segments[index] = pointChain.GetPrimarySegment();
			}
			return segments;
		}
		
		
		public double GetFirstAngle(){
			return ((PointChain)Chain.GetAt(0)).GetPrimarySegment().GetAngle();
		}
		public double GetFirstLength(){
			return ((PointChain)Chain.GetAt(0)).GetFitLength();
		}
		
		
		public void SetParameters(double[] values){
			parameters = values;
		}
		public double[] GetParameters(){
			return parameters;
		}
		
		public void SetVotes(int value){
			votes=value;
		}
		public int GetVotes(){
			return votes;
		}
		
		public double GetAngle(){
			return angle;
		}
		
		/// <summary>
		/// Draws each chain's primary segment over the background on a new canvas, cycling colours,
		/// then writes the PNG; saving disposes the canvas's graphics.
		/// </summary>
		public void SaveOverlay(System.String path, System.Drawing.Bitmap background){
			OverlayCanvas canvas = new OverlayCanvas(background);
			for(int index=0;index<Chain.GetCount();index++){
				Segment segment = ((PointChain)Chain.GetAt(index)).GetPrimarySegment();
				canvas.DrawSegment(segment);
			}
			canvas.SaveBitmap(path);
		}

	}
}
