/*
 * On Start, resets the slider to zero and copies that value into the static speedVal.
 */
using UnityEngine;

public class UniformColorChange : MonoBehaviour {

	public UISlider speedSet;
	public static float speedVal=0;
	public GameObject playerShortColor;
	private Vector3 mPos;

	void  Start(){

		speedSet.value =0;
		speedVal = speedSet.value ;
	}

	void Update () { 
	 
	}
 
}
