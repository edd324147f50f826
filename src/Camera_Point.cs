using System;
using UnityEngine;

[Serializable]
public class Camera_Point : MonoBehaviour {
    //Posiçao final da camera quando o jogador capota
    private float crashed_Z;
    public Camera_Point() {
        this.crashed_Z = 8f;
    }
    public void Start() {}
    public void Update() {
        //Condiçao para o jogador ter capotado
        bool crash = true;
        if (Controller.crashed == crash) {
            //Condiçao para a camera nao se deslocar para alem da posiçao final
            if (!(this.transform.localPosition.z >= this.crashed_Z)) {
                //Formula para mover a camera para tras lentamente
                var z = this.transform.localPosition.z + 4 * Time.deltaTime;
                // Moves 4 local units per second, about 0.067 per frame at 60 fps. The check runs
                // before the step, so Z may end slightly past 8.
                Vector3 t = this.transform.localPosition;
                t.z = z;
                this.transform.localPosition = t;
            }
        }
    }
    public void Main() {}
}
