using UnityEngine;

public class ReqMaterial : MonoBehaviour {
	// ShaderSource.
	public Material UseMateralShader;
	
	// Awake Start Method.
	void Awake () {
		// Material Create.
		Shader getShader   = this.UseMateralShader.shader;
		Material mateDraft = new Material(getShader);
		gameObject.renderer.material = mateDraft;
	}
	
}
