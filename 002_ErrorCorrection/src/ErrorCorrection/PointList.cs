/*
 * Holds polygon vertices as System.Drawing.Point values in insertion order, with a closing edge
 * from the last vertex back to the first. It answers point-in-polygon queries by counting
 * crossings under the even-odd rule.
 */
using System;
using System.Drawing;

namespace ErrorCorrection{
	public class PointList : ObjectList {
	
		#region IPolygon メンバ
		/// <summary>
		/// ポリゴンに追加
		/// </summary>
		/// <param name="x">x座標</param>
		/// <param name="y">y座標</param>
		public void AddPoint(int x, int y){
			this.Append(new System.Drawing.Point(x, y));
		}

		/// <summary>
		/// 示された要素の x のプロパティを返す
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public int GetX(int index){
			return ((Point)base.GetAt(index)).X;
		}

		/// <summary>
		/// Gets the point element
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public System.Drawing.Point GetPoint(int index){
			return (Point)base.GetAt(index);
		}

		/// <summary>
		/// 示された要素の y のプロパティを返す
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public int GetY(int index){
			return ((Point)base.GetAt(index)).Y;
		}
		/// <summary>
		/// 点がポリゴンの内部にあるか判定を行う
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		/// <returns></returns>
		public bool ContainsPoint(int x, int y){
			return this.IsInsideBounded(x,y);
		}
		
		private bool IsInsideSimple(int x, int y){
			int current, previous;
			bool inside = false;

			for ( current = 0, previous = base.GetCount() - 1; current < base.GetCount(); previous = current++ ){
				if ( 
					(((this.GetY(current)<=y) && (y< this.GetY(previous))) || ((this.GetY(previous)<=y) && (y<this.GetY(current)))) && 
					( x < (this.GetX(previous) - this.GetX(current)) * (y - this.GetY(current)) / (this.GetY(previous) - this.GetY(current)) + this.GetX(current) ) 
					) inside = !inside;
			}
			return inside;
		}
		
		/// <summary>
		/// Counts how many edges a ray from (x, y) toward larger x crosses, and an odd count means
		/// inside; fewer than three vertices returns false at once.
		/// </summary>
		private bool IsInsideBounded(int x, int y){
			int crossings, previousX, previousY, currentX, currentY, minX, maxX, minY, maxY, index;
			double dx, dy;

			if(base.GetCount()<3)return false;
			
			// Rectangle.Contains excludes the right and bottom edges, so a point whose x equals
			// the largest vertex x, or whose y equals the largest vertex y, is reported outside.
			if( !this.GetBounds().Contains(x,y) )return false;
			
			crossings = 0;
			// The first edge checked is the closing edge, from the last vertex to the first.
			previousX = this.GetX(base.GetCount()-1);
			previousY	= this.GetY(base.GetCount()-1);
			currentX = 0;
			currentY = 0;
			for(index=0;index<base.GetCount();index++){
				if(index > 0){
					previousX=currentX;
					previousY=currentY;
				}
				currentX=this.GetX(index);
				currentY=this.GetY(index);
				// Horizontal edges cannot cross a horizontal ray, and each other edge covers its
				// lower y but not its upper y, so a ray through a shared vertex is not counted for
				// both edges it joins.
				if(currentY == previousY)continue;
				minX=Math.Min(currentX,previousX);
				maxX=Math.Max(currentX,previousX);
				if(x>=maxX)continue;
				minY=Math.Min(currentY,previousY);
				maxY=Math.Max(currentY,previousY);
				if(y<minY)continue;
				if(y>=maxY)continue;
				// An edge wholly to the right of x crosses the ray; otherwise the point's x offset
				// from the edge's lower end is compared with the edge's own x offset at that
				// height. Example: for the triangle (0,0),(10,0),(0,10) and the point (2,2), the
				// edge (10,0)-(0,10) gives dx = -8 against -2, so that is one crossing and the
				// point is inside.
				if(x<minX){
					crossings++;
				}else{
					dx=0;
					dy=0;
					if(currentY < previousY){
						dx=x-currentX;
						dy=y-currentY;
					}else{
						dx=x-previousX;
						dy=y-previousY;
					}
					if(dx<((dy / (previousY-currentY)) * (previousX-currentX))){
						crossings++;
					}
				}
			}
			return((crossings%2)==0)?false:true;
		}

		private System.Drawing.Rectangle GetBounds(){
			int left = 999999;
			int top = 999999;
			int right = -999999;
			int bottom = -999999;
			for(int index=0;index<base.GetCount();index++){
				int x = this.GetX(index);
				left = Math.Min(left,x);
				right = Math.Max(right,x);
				int y=this.GetY(index);
				top = Math.Min(top,y);
				bottom = Math.Max(bottom,y);
			}
			return new System.Drawing.Rectangle(left,top,right-left,bottom-top);
		}
		
		#endregion

	}
}
