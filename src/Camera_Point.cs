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
        if (Controller.crashed) {
            //Condiçao para a camera nao se deslocar para alem da posiçao final
            if (this.transform.localPosition.z < this.crashed_Z) {
                //Formula para mover a camera para tras lentamente
                // Moves 4 local units per second, about 0.067 per frame at 60 fps. The check runs
                // before the step, so Z may end slightly past 8.
                Vector3 localPosition = this.transform.localPosition;
                localPosition.z += 4 * Time.deltaTime;
                this.transform.localPosition = localPosition;
            }
        }
    }
    public void Main() {}
}
