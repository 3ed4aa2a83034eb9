/*
 * Converts coordinates from an 800x480 reference layout into pixels on the current screen.
 */
using UnityEngine;

namespace oldUtil{
	public class Utils {
		
		
		public static float getX(float valX){
			// The percentage steps cancel, so this is valX/800 times the width, e.g. 400 gives
			// half the width.
			float percx=(valX/800)*100;
			//changing percentage units to pixels.
			return (percx / 100) * Screen.width;
		}
		
		public static float getY (float valY){
			float percy=(valY/480)*100;
			//changing percentage units to pixels.
			return (percy / 100) * Screen.height;
		}
		/// <summary>
		/// True only on the frame Escape goes down.
		/// </summary>
		public bool isBackKeyPressed(){
			return Input.GetKeyDown(KeyCode.Escape);
		}
		/// <summary>
		/// Gives the same result as getX.
		/// </summary>
		public static float percX(float valX){
			float percx=(valX/800)*100;
			return (percx / 100) * Screen.width;
		}
		public static float percY(float valY){
			float percy=(valY/480)*100;
			return (percy / 100) * Screen.height;
		}



	}
}
