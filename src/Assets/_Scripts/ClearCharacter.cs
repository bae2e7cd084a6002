/*
 * Resets a painted character to a blank state. Start finds the UI, the Character, the box animator
 * and six body-part renderers by object name, so it must run before Clear is called. Clear whitens
 * each part's base texture, clears its drawing render texture to transparent, destroys every
 * tagged face-part object, resets the stored face-part count and saves each part. DoTheDeed only
 * starts the box slide-out.
 */
using UnityEngine;

public class ClearCharacter : MonoBehaviour {

    private Renderer[] parts;
    private UserInteraction userInteraction;
    private SaveCharacter saveCharacter;
    private AnimateBox animateBox;

    void Start() {
        userInteraction = GameObject.Find("UI").GetComponent<UserInteraction>();
        saveCharacter = GameObject.Find("Character").GetComponent<SaveCharacter>();
        animateBox = GameObject.Find("root_box").GetComponent<AnimateBox>();

        parts = new Renderer[6];
        parts[0] = GameObject.Find("Head").renderer;
        parts[1] = GameObject.Find("Body").renderer;
        parts[2] = GameObject.Find("ArmL").renderer;
        parts[3] = GameObject.Find("ArmR").renderer;
        parts[4] = GameObject.Find("LegL").renderer;
        parts[5] = GameObject.Find("LegR").renderer;
    }

    public void DoTheDeed() {
        animateBox.SlideOut(true);
    }

    public void Clear() {
        Texture2D tex;
        RenderTexture rt;
        for (int i = 0; i < parts.Length; ++i) {
            // Clear Background Texture
            tex = parts[i].material.GetTexture("_MainTex") as Texture2D;
            // There is one colour per pixel, so a 256 by 256 texture gives 65536 white entries,
            // and Apply(false) uploads them without rebuilding mipmaps.
            Color[] col = new Color[tex.width * tex.height];
            for (int j = 0; j < col.Length; ++j) {
                col[j] = Color.white;
            }
            tex.SetPixels(col);
            tex.Apply(false);

            // Clear Current Canvas RenderTexture
            rt = parts[i].material.GetTexture("_Current") as RenderTexture;
            GL.PushMatrix();
            // GL.Clear acts on the active render target, so the part's render texture must be made
            // active first, and it clears colour only, not depth.
            RenderTexture.active = rt;
            GL.Clear(false, true, new Color(0, 0, 0, 0));
            GL.PopMatrix();
        }
        // Restores the screen as the target so later rendering does not draw into the last part's
        // texture.
        RenderTexture.active = null;
        rt = null;

        // Clear Face Stamps from Memory
        FaceStamps.faceStamps.Clear();

        GameObject[] eyes = GameObject.FindGameObjectsWithTag("Eye");
        GameObject[] eyebrows = GameObject.FindGameObjectsWithTag("Eyebrow");
        GameObject[] mouths = GameObject.FindGameObjectsWithTag("Mouth");
        GameObject[] noses = GameObject.FindGameObjectsWithTag("Nose");

        foreach (GameObject o in eyes) {
            DestroyImmediate(o);
        }
        foreach (GameObject o in eyebrows) {
            DestroyImmediate(o);
        }
        foreach (GameObject o in mouths) {
            DestroyImmediate(o);
        }
        foreach (GameObject o in noses) {
            DestroyImmediate(o);
        }

        userInteraction.panelFaceStamps.SetActive(true);
        userInteraction.CheckMaxFaceparts();
        userInteraction.panelFaceStamps.SetActive(false);

        userInteraction.ClearPreviousStampTextures();

        PlayerPrefs.SetInt("num_faceparts", 0);

        // Saving after clearing makes the stored data match the blank parts.
        foreach (Renderer part in parts) {
            saveCharacter.Save(part.name);
        }
    }

}
