using UnityEngine;

/// <summary>
/// The background and ground textures come in numbered pairs, "Textures/N" and "Textures/gN"; one
/// pair is picked at random for the whole run.
/// </summary>
public class GroundTextures {

	public static int rand = Random.Range (1, 4);
}
