/*
 * Restores a saved character at startup. Face parts come from PlayerPrefs, and paint and stamp
 * textures for each body part come from files in the user's Documents folder. Each face part is
 * instantiated from a prefab, parented to the head joint, configured through FaceStampPaint, and
 * added to FaceStamps.faceStamps. Each part starts two coroutines, so its files are read
 * asynchronously and applied when ready.
 */
using System.Collections;
using UnityEngine;
 
public class LoadCharacter : MonoBehaviour {
	private UserInteraction userInteraction;
	
	void Start () {
		userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
		LoadFaceParts();
		
		LoadTextures("Head");
		LoadTextures("Body");
		LoadTextures("ArmL");
		LoadTextures("ArmR");
		LoadTextures("LegL");
		LoadTextures("LegR");
	}
	 
	void LoadFaceParts() {
		// GetInt returns 0 when the key is missing, so nothing loads for a character that was
		// never saved.
		int numFaceparts = PlayerPrefs.GetInt("num_faceparts");
		for (int i = 0; i < numFaceparts; i++) {
			
			string partName = PlayerPrefs.GetString("facepart" + i + "_name");
			// These keys match those written by SaveCharacter.SaveFaceParts for the same index.
			Vector3 partPos = PlayerPrefsX.GetVector3("facepart" + i + "_pos");
			bool partFlipX = PlayerPrefsX.GetBool("facepart" + i + "_flipX");
			
			string path = "Prefabs/" + partName; 
			
			GameObject newPart = Instantiate(Resources.Load(path)) as GameObject;
			newPart.name = partName;
			newPart.transform.parent = GameObject.Find("head_JNT").transform;
			newPart.transform.localRotation = Quaternion.identity;
			newPart.transform.localPosition = partPos;
			newPart.GetComponent<FaceStampPaint>().flipX = partFlipX;
				
			newPart.GetComponent<FaceStampPaint>().currentCollider = GameObject.Find("Head").collider;
			newPart.GetComponent<FaceStampPaint>().currentLayer = GameObject.Find("Head").layer;
			newPart.GetComponent<FaceStampPaint>().currentCollider.enabled = true;
			newPart.GetComponent<FaceStampPaint>().Setup();
			newPart.GetComponent<FaceStampPaint>().currentCollider.enabled = false;
			
			FaceStamps.faceStamps.Add(newPart);
			userInteraction.CheckMaxFaceparts();
		}
	}
	
	void LoadTextures(string part) {
		StartCoroutine(LoadStampsTexture(part));
		StartCoroutine(LoadPaintTexture(part));
	}
	
	IEnumerator LoadPaintTexture(string part){
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments); 
		path += "/" + part + "_paint.png";
		
		if (Application.platform==RuntimePlatform.WindowsEditor) {
			path += "\\" + part+ "_paint.png";
		}
		
		if (System.IO.File.Exists(path)) {
			WWW www = new WWW ("file://"+path); 
			yield return www;
			// The loaded PNG replaces the part's main texture.
			GameObject.Find(part).renderer.material.SetTexture("_MainTex", www.texture);
			www.Dispose(); 
		}
	}
	
	IEnumerator LoadStampsTexture(string part){
		// The render texture is looked up before the yield, so it must already be bound as
		// _Current.
		RenderTexture rt = (RenderTexture) GameObject.Find(part).renderer.material.GetTexture("_Current");
		
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments); 
		path += "/" + part + "_stamps.lzf";
		
		if (Application.platform==RuntimePlatform.WindowsEditor) {
			path += "\\" + part+ "_paint.png";
		}
		
		if (System.IO.File.Exists(path)) {
			WWW www = new WWW ("file://"+path); 
			yield return www;
			
			// The file holds LZF-compressed PNG bytes, as SaveStampsTexture writes them.
			byte[] decompressed = CLZF2.Decompress(www.bytes);

			// Head and Body use 2048 and the others use 1024, but LoadImage resizes the texture to
			// the PNG's own dimensions.
			int texWidth = 1024;
			
			if (part == "Head" || part == "Body") {
				texWidth *= 2;
			}
			
			Texture2D tempTexture = new Texture2D (texWidth,texWidth, TextureFormat.ARGB32, false);
			tempTexture.LoadImage(decompressed);
			
			// This copies the decoded image into the part's _Current render texture; the temporary
			// texture is freed straight afterward.
			Graphics.Blit(tempTexture, rt);
			Destroy(tempTexture);
			
			www.Dispose(); 
		}
	}
}
