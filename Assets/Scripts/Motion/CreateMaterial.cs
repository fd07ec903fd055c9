/*
 * Gives the renderer its own new material, using UseShader's shader and color, in Awake.
 */
using UnityEngine;

public class CreateMaterial : MonoBehaviour {
	public Material UseShader;

	void Awake(){
		//MeshRendererにマテリアルつける
		Material newmat = new Material(UseShader.shader);
		newmat.color = UseShader.color;

		renderer.material = newmat;
	}


}
