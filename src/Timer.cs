using UnityEngine;
using TMPro;

public class Timer : MonoBehaviour
{
    [SerializeField]
    public float tiempoActual;
    public bool timerActivo;  

    // Start is called before the first frame update
    void Start()
    {
        timerActivo = true;
    }

    // Update is called once per frame
    void Update()
    {

        if(timerActivo){
            // Counts scaled time since this scene started, so pausing via timeScale would stop it.
            tiempoActual += Time.deltaTime;
        }

        // Once the limit is passed the time is written to PlayerPrefs every frame until the End
        // scene loads.
        if(RobotMovement.waypointsCompleted > 7)
        {
            timerActivo = false;
            PlayerPrefs.SetFloat("tiempo", tiempoActual);
            Debug.Log("Tiempo de ejecución: " + tiempoActual.ToString());
        }
    }


}
