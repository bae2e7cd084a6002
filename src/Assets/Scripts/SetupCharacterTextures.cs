/*
 * Creates one blank render texture for each character part and binds it as that material's
 * _Current texture. LoadCharacter blits saved stamps into these textures, and SaveCharacter reads
 * them back. Head and body get large square textures, and the arms and feet get small ones. Start
 * does nothing, so CreateRenderTextures must be called from elsewhere.
 */
using UnityEngine;

public class SetupCharacterTextures : MonoBehaviour {
	
	public GameObject head;
	public GameObject body;
	public GameObject leftArm;
	public GameObject rightArm;
	public GameObject leftFoot;
	public GameObject rightFoot;
	
	int smallTexWidth;
	int largeTexWidth;
	
	RenderTexture headTexture = null; RenderTexture bodyTexture = null; RenderTexture leftArmTexture = null; RenderTexture rightArmTexture = null; RenderTexture leftFootTexture = null; RenderTexture rightFootTexture = null; 
	
	void Start() {
    }
	 
	public void CreateRenderTextures() {
	  	smallTexWidth = 1024;
		largeTexWidth = 2048;
		
		// limit memory usage for tablets
		if (SystemInfo.graphicsMemorySize + SystemInfo.systemMemorySize < 700) {
			smallTexWidth = 512;
			largeTexWidth = 1024;
		}
		
		// A depth of 0 means no depth buffer; only color is stored.
		headTexture = new RenderTexture(largeTexWidth, largeTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(headTexture);
        head.renderer.material.SetTexture("_Current", headTexture);
		
		bodyTexture = new RenderTexture(largeTexWidth, largeTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(bodyTexture);
        body.renderer.material.SetTexture("_Current", bodyTexture);
		
		leftArmTexture = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(leftArmTexture);
        leftArm.renderer.material.SetTexture("_Current", leftArmTexture);
		
		rightArmTexture = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rightArmTexture);
        rightArm.renderer.material.SetTexture("_Current", rightArmTexture);
		
		leftFootTexture = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(leftFootTexture);
        leftFoot.renderer.material.SetTexture("_Current", leftFootTexture);
		
		rightFootTexture = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rightFootTexture);
        rightFoot.renderer.material.SetTexture("_Current", rightFootTexture);
	}
	
	/// <summary>
	/// Creates the GPU resource and clears its color to transparent black without touching depth.
	/// RenderTexture.active is still rt when the method returns.
	/// </summary>
	void CreateRenderTexture(RenderTexture rt) {
        rt.Create();
        GL.PushMatrix();
        RenderTexture.active = rt;
        GL.Clear(false, true, Color.clear);
        GL.PopMatrix();
    }
}
