using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndManager : MonoBehaviour
{

    public TextMeshProUGUI textoTiempo;
    public Button reiniciar;
    
    // Start is called before the first frame update
    void Start()
    {
        // Reads the time stored by Timer under "tiempo"; if no run has stored it yet, GetFloat
        // returns 0.
        float tiempoEjecucion = PlayerPrefs.GetFloat("tiempo");
        Debug.Log("Tiempo de ejecución: " + tiempoEjecucion.ToString());

        textoTiempo.text = tiempoEjecucion.ToString();
        reiniciar.onClick.AddListener(irInicio);
    }

    /// <summary>
    /// Restarts from the "Create" scene, where the time of day is picked again.
    /// </summary>
    void irInicio(){ 
        SceneManager.LoadScene("Create");
    }

    // Update is called once per frame
    void Update()
    {
    }
}
