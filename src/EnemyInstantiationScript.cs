/*
 * On Awake, loads the opponent prefab named after ControllerScript.team2, parents it under this
 * object with a fixed scale, offset and rotation, then plays its Idle animation.
 */
using UnityEngine;

public class EnemyInstantiationScript: MonoBehaviour {
	void Awake()
	{	
				GameObject OpponentClone = Instantiate (Resources.Load("Prefabs/Opponents/Opponent_"+ ControllerScript.team2)) as GameObject;
				OpponentClone.name= "mixamorig:Hips";
				OpponentClone.transform.parent=gameObject.transform;
				OpponentClone.transform.localScale= new Vector3(0.8372937f,0.8372937f, 0.8372937f);
				OpponentClone.transform.localPosition =new Vector3 (0f, 1.142179f, 0f);

				OpponentClone.transform.eulerAngles = new Vector3 (0, 0.0001f, 0);
	
		// The clone must already be parented, so that GetComponentInChildren in playIdleAnimation
		// finds its Animator.
		gameObject.SendMessage ("playIdleAnimation");
		
	}

	void playIdleAnimation()
	{
		GetComponentInChildren<Animator> ().Play ("Idle");
	}
	
}
