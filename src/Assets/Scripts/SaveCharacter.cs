/*
 * Writes one body part's edits to disk when Save is called. A head save also stores face parts in
 * PlayerPrefs under the keys LoadCharacter reads. It also writes a text file of C# statements that
 * build a StartCharactersClass entry. For each part, the main texture is written as a PNG. Its
 * _Current render texture is read back at end of frame and written as an LZF-compressed PNG.
 * "Legs" expands to LegL and LegR.
 */
using System.Collections;
using UnityEngine;
using System.Threading;
 
public class SaveCharacter : MonoBehaviour {
	 
	private string pathStamps;
	
	private Color32[] tex;
	private Thread t1;
	
	public void Start() {
	}
	
	public void Update() {
	}
	
	public void Save(string part) {
		Debug.Log("Save!");
		if (part == "Head") {
			SaveFaceParts();
		}
		
		if (part == "Legs") {
			SaveTextures("LegL");
			SaveTextures("LegR");
		} else {
			SaveTextures(part);
		}
	}
	
	private void SaveFaceParts() {
		
		// The count is stored first, because loading reads exactly this many indexed key sets.
		PlayerPrefs.SetInt("num_faceparts", FaceStamps.faceStamps.Count);
		
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments); 
		path += "/Char_Faceparts.txt";
		
		// File.Delete does not throw when the file is absent, so the appends below always start a
		// new file.
		System.IO.File.Delete(path);
		
		System.IO.File.AppendAllText(path, "character = ScriptableObject.CreateInstance<StartCharactersClass>();\n");
		System.IO.File.AppendAllText(path, "character.numParts = " + FaceStamps.faceStamps.Count + ";\n");
		System.IO.File.AppendAllText(path, "character.partNames = new string[character.numParts];\n");
		System.IO.File.AppendAllText(path, "character.partPos = new Vector3[character.numParts];\n");
		System.IO.File.AppendAllText(path, "character.partFlipX = new bool[character.numParts];\n");

		
		for (int i=0; i<FaceStamps.faceStamps.Count; i++) {
			GameObject faceStamp = FaceStamps.faceStamps[i] as GameObject;
			
			PlayerPrefs.SetString("facepart" + i + "_name", faceStamp.name);
			PlayerPrefsX.SetVector3("facepart" + i + "_pos", faceStamp.transform.localPosition);
			PlayerPrefsX.SetBool("facepart" + i + "_flipX", faceStamp.GetComponent<FaceStampPaint>().flipX);
			
			System.IO.File.AppendAllText(path, "character.partNames[" + i + "] = \"" + faceStamp.name + "\";\n");
			// Each line is a C# statement, for example character.partPos[0] = new Vector3(0.1f,
			// 0.2f, 0f);.
			System.IO.File.AppendAllText(path, "character.partPos[" + i + "] = new Vector3(" + faceStamp.transform.localPosition.x + "f, " + faceStamp.transform.localPosition.y + "f, " + faceStamp.transform.localPosition.z + "f);\n");
			// ToLower turns "True" into the C# literal true.
			System.IO.File.AppendAllText(path, "character.partFlipX[" + i + "] = " + faceStamp.GetComponent<FaceStampPaint>().flipX.ToString().ToLower() + ";\n");
		}
		
		System.IO.File.AppendAllText(path, "characters.Add(character);\n");
	}
	
	private void SaveTextures(string part) {
		SavePaintTexture(part);
		StartCoroutine(SaveStampsTexture(part));
	}
	
	private void SavePaintTexture(string part) {
		Texture2D actualTexture = (Texture2D) GameObject.Find(part).renderer.material.GetTexture("_MainTex");
		
		byte[] bytes = actualTexture.EncodeToPNG();
		 
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments); 
		path += "/" + part + "_paint.png";

		System.IO.File.WriteAllBytes(path, bytes);
	}
	
	private IEnumerator SaveStampsTexture(string part) {
		// Waiting for end of frame lets this frame's rendering finish before the read-back.
		yield return new WaitForEndOfFrame();
		RenderTexture rt = (RenderTexture) GameObject.Find(part).renderer.material.GetTexture("_Current");
		// ReadPixels copies from the active render texture, so rt is made active here and reset to
		// null afterward.
		RenderTexture.active = rt;
		
		Texture2D texture = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
		texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
		texture.Apply();
		
		// Kept in tex for WriteFileStamps.
		tex = texture.GetPixels32();
		
		RenderTexture.active = null;
		byte[] bytes = texture.EncodeToPNG();
		Destroy(texture);
		
		pathStamps = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments); 
		pathStamps +=  "/" + part +"_stamps.lzf";

		// LoadStampsTexture reverses this by decompressing and calling LoadImage.
		System.IO.File.WriteAllBytes(pathStamps, CLZF2.Compress(bytes));
	}
	
	/// <summary>
	/// Packs the pixels last read back into ARGB bytes, compresses them and writes them to the last
	/// stamps path. It needs tex and pathStamps from an earlier SaveStampsTexture call.
	/// </summary>
	private void WriteFileStamps() {
		
		// Four bytes per pixel: a 1024 x 1024 texture gives 4,194,304 bytes.
		byte[] bytes = new byte[tex.Length*4];
		
		int counter = 0;
		for (int i=0; i<tex.Length; i++) {
			bytes[counter] = tex[i].a;
			bytes[counter+1] = tex[i].r;
			bytes[counter+2] = tex[i].g;
			bytes[counter+3] = tex[i].b;
			
			counter += 4;
		}
		
		byte[] compressed = CLZF2.Compress(bytes);

		System.IO.File.WriteAllBytes(pathStamps, compressed);
		
		if (t1 != null) {
			t1.Abort();
		}
		
	}
}
