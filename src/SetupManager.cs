/*
 * Lets the player pick a time of day, kept as 0, 1 or 2 in a static field that SimulatorManager
 * reads after the Play scene loads; Update rewrites the label every frame from that value.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetupManager : MonoBehaviour
{
    public TextMeshProUGUI TextoHoraDia;

    [SerializeField]
    public static int ValorHoraDia;

    [SerializeField]
    private Button boton;

    [SerializeField]
    private Button botonBajar;

    [SerializeField]
    private Button botonSubir;

    // Start is called before the first frame update
    void Start()
    {
        // Reset on every load of this scene, so an earlier choice is not kept.
        ValorHoraDia = 0;

        boton.onClick.AddListener(cambiarEscena);
        botonBajar.onClick.AddListener(bajarHora);
        botonSubir.onClick.AddListener(subirHora);
    }

    void bajarHora() {
        if (ValorHoraDia > 0) {
            ValorHoraDia--;
        }
    }

    void subirHora() {
        // The upper bound 2 matches the last label in Update and the last light case in
        // SimulatorManager.
        if (ValorHoraDia < 2) {
            ValorHoraDia++;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ValorHoraDia == 0)
        {
            TextoHoraDia.text = "Mañana";
        }

        if (ValorHoraDia == 1)
        {
            TextoHoraDia.text = "Tarde";
        }

        if (ValorHoraDia == 2)
        {
            TextoHoraDia.text = "Noche";
        }
    }

    void cambiarEscena()
    {
        SceneManager.LoadScene("Play");
    }
}
