/*
 * Scales positions laid out for an 800 by 480 reference screen to the current Screen size; getX
 * and percX compute the same value, as do getY and percY.
 */
using UnityEngine;


public class Utils {

	public static float getX(float valX){

				// For example, valX 400 gives 50 percent, so on a 1280-wide screen the result is
				// 640.
				float op = ((valX/800)*100);				
				float res = (op/100)*Screen.width;
				return res;
			 


	}
	public static float getY(float valY){

		float op = ((valY/480)*100);
		
		float res = (op/100)*Screen.height;

		return res;

	}

		//check for the back key pressed or not
		public bool isBackKeyPressed()
		{
						return Input.GetKeyDown (KeyCode.Escape);
		}



		public static float percX(float valX){

		float op = ((valX/800)*100);
		
		float res = (op/100)*Screen.width;
		return res;
	}



		public static float percY(float valY){
		
			float op = ((valY/480)*100);
		
			float res = (op/100)*Screen.height;
			return res ;
	}


}
