/*
 * Spawns a skidMark copy at this object's position and parents it here, so it then follows the
 * emitter.
 */
using System;
using UnityEngine;

[Serializable]
public class SkidEmitter : MonoBehaviour {
    public GameObject skidMark;
    public void SkidMark() {
        GameObject skidTrail = (GameObject)Instantiate(skidMark);
        skidTrail.transform.position = transform.position;
        skidTrail.transform.parent = transform;
    }
    public void Main() {}
}
