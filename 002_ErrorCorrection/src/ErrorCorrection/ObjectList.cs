using System;
using System.Collections;

namespace ErrorCorrection
{
	/// <summary>
	/// Array (based on System.Collections.ArrayList)
	/// with additional access methods
	/// </summary>
	public class ObjectList : System.Collections.ArrayList
	{
		/// <summary>
		/// Methods to retrieve the object at the index
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public System.Object GetAt(int index){
			// An index outside 0..Count-1 throws ArgumentOutOfRangeException from ArrayList.
			return base[index];
		}
		
		/// <summary>
		/// Overwrites the object at the position
		/// </summary>
		/// <param name="value">Overwriting object</param>
		/// <param name="index">Position</param>
		public void SetAt(System.Object value,int index){
			base[index] = value;
		}
		/// <summary>
		/// Appends an object
		/// </summary>
		/// <param name="value">Adding object</param>
		public void Append(System.Object value){
			base.Add(value);
		}
		/// <summary>
		/// Inserts an object
		/// </summary>
		/// <param name="index">Insert position</param>
		/// <param name="value">Inserting object</param>
		public void InsertAt(int index,System.Object value){
			// index may equal the count, which appends.
			base.Insert(index,value);
		}
		
		/// <summary>
		/// Method to get the length of the array
		/// </summary>
		/// <returns>Length of the array</returns>
		public int GetCount(){
			return base.Count;
		}
		/// <summary>
		/// Removes all the elements
		/// </summary>
		public new void Clear(){
			// This hides ArrayList.Clear; a call through an ArrayList reference reaches the base
			// method, with the same effect.
			base.Clear();
		}
	}
}
