/*
 * Builds a run. It tints the directional light from the chosen time of day and resets the box and
 * waypoint counters. It then scatters 15 boxes and four robots on free grid cells, found with a
 * physics overlap test, and places the camera above the grid. Each spawn helper returns false on
 * an occupied cell, and the caller retries the same index.
 */
using UnityEngine;

public class SimulatorManager : MonoBehaviour
{
    public GameObject azulejo;
    public GameObject caja;
    public Vector3 posicion;
    public Camera camara;
    private float altura = 1.6f;

    public GameObject robot;

    public Light DirectionalLight;

    // Start is called before the first frame update
    void Start()
    {
        int largo = 10;
        int cajas = 15;
        // Values outside 0 to 2 match no case and leave the light color as it is set in the scene.
        int hora = SetupManager.ValorHoraDia;
        

        // Color de la luz para cada hora del día
        Color colorMañana = new Color32(108, 157, 192, 255);
        Color colorTarde = new Color32(192, 184, 108, 255);
        Color colorNoche = new Color32(54, 54, 97, 255);

        switch (hora)
        {
            case 0:
                DirectionalLight.color = colorMañana;
                break;
            case 1:
                DirectionalLight.color = colorTarde;
                break;

            case 2:
                DirectionalLight.color = colorNoche;
                break;
        }

        PlayerPrefs.SetInt("cajas", 0);
        RobotMovement.waypointsCompleted = 0;

        // The referenced robot takes the robot4 name, so RobotMovement gives it target4 and the
        // waypoint counter; the four clones made below are renamed robot0 to robot3.
        robot.name = "robot4";
        posicion = new Vector3(largo-0.5f, 1.5f, largo-0.5f);

        Debug.Log("Bodega generada con éxito.");

        //Instancia cajas.
        for(int i=0; i<cajas; i++)
        {
            if (!InstanciaCaja(largo, i)){
                // Undoing the increment retries this box index, so the loop ends only after 15
                // boxes are placed.
                i--;
                continue;
            }
        }

        for(int i=0; i<4; i++)
        {
            if (!generaRobots(largo, i)){
                i--;
                continue;
            }
        }

        // Integer division puts the camera at (5, 11.6, 5) for a length of 10.
        camara.transform.position = new Vector3(largo/2, largo+altura, largo/2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    bool generaRobots(int largo, int i){
        // Random.Range with ints excludes the upper bound, so c runs 0 to 9 and robots start in
        // the x = 0.5 column.
        int c = Random.Range(0, largo);
        posicion = new Vector3(1-0.5f, 1.78f, c+0.5f);
        
        if (isObjectHere(posicion)){
            return false;
        }
        
        else{
            GameObject robo = Instantiate(robot, posicion, Quaternion.identity);
            robo.name = "robot" + i;
            Debug.Log("Se instanció un robot en la posición: (0, " +
                        c+ ").");            
            return true;
        }
        
    }

    bool InstanciaCaja(int largo, int i)
    {
        // a and b run 1 to 9, which keeps boxes out of the x = 0.5 column where robots spawn.
        int a = Random.Range(1, largo);
        int b = Random.Range(1, largo);
        posicion = new Vector3(a+0.5f, 1.78f, b+0.5f);
        
        if (isObjectHere(posicion))
        {
            return false;
        }
        else
        {
            GameObject cajita = Instantiate(caja, posicion, Quaternion.identity);
            cajita.name = "caja " + i;
            Debug.Log("Se instanció una caja en la posición: (" +
                        a + ", " + b + ").");
            return true;
        }
    }

    bool isObjectHere(Vector3 position)
    {
        // A sphere of radius 0.01 only reports colliders touching the cell's center point.
        if(Physics.OverlapSphere(position, 0.01f).Length == 0){
            return false;
        }
        else{
            return true;
        }

    }
}
