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
	
	RenderTexture rt1 = null; RenderTexture rt2 = null; RenderTexture rt3 = null; RenderTexture rt4 = null; RenderTexture rt5 = null; RenderTexture rt6 = null; 
	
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
		
		rt1 = new RenderTexture(largeTexWidth, largeTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt1);
        head.renderer.material.SetTexture("_Current", rt1);
		
		rt2 = new RenderTexture(largeTexWidth, largeTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt2);
        body.renderer.material.SetTexture("_Current", rt2);
		
		rt3 = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt3);
        leftArm.renderer.material.SetTexture("_Current", rt3);
		
		rt4 = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt4);
        rightArm.renderer.material.SetTexture("_Current", rt4);
		
		rt5 = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt5);
        leftFoot.renderer.material.SetTexture("_Current", rt5);
		
		rt6 = new RenderTexture(smallTexWidth, smallTexWidth, 0, RenderTextureFormat.ARGB32);
        CreateRenderTexture(rt6);
        rightFoot.renderer.material.SetTexture("_Current", rt6);
	}
	
	void CreateRenderTexture(RenderTexture rt) {
        rt.Create();
        GL.PushMatrix();
        RenderTexture.active = rt;
        GL.Clear(false, true, Color.clear);
        GL.PopMatrix();
    }
}
