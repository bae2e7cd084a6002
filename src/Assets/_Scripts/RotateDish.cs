/*
 * Each LateUpdate, after Update has run, this object copies the Character object's rotation.
 */
using UnityEngine;

public class RotateDish : MonoBehaviour {

    private Transform charTrans, myTrans;

    void Start() {
        myTrans = transform;
        charTrans = GameObject.Find("Character").transform;
    }

    void LateUpdate() {
        myTrans.rotation = charTrans.rotation;
    }

}
