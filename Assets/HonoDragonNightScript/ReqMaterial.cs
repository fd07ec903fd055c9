using UnityEngine;

/// <summary>
/// Gives this object's renderer its own new material, built from the shader of UseMateralShader.
/// </summary>
public class ReqMaterial : MonoBehaviour {
	// ShaderSource.
	public Material UseMateralShader;
	
	// Awake Start Method.
	void Awake () {
		// Material Create.
		gameObject.renderer.material = new Material(this.UseMateralShader.shader);
	}
	
}
