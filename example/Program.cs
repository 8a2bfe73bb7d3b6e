// Does Unity's part for the scripts in src/: builds the scenes Create, Play and End in code, as the
// editor's scenes hold them, presses the buttons named on the command line and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public const float Paso = 1f / 60;

    // Ten minutes of frames at most for one run.
    const int Tope = 36000;

    static List<GameObject> escena;

    public static void Main(string[] args)
    {
        RegistrarEscenas();
        Engine.Load("Create");
        Correr();
        Mostrar();
        foreach (string palabra in args)
        {
            if (Pulsar(palabra)) {
                Mostrar();
            }
            else {
                Console.WriteLine(Engine.Scene + ": no button named \"" + palabra + "\"");
            }
        }
    }

    /// <summary>
    /// Presses the button whose object bears the name, then runs frames until the scene shown has
    /// started.
    /// </summary>
    public static bool Pulsar(string nombre)
    {
        Button boton = Engine.Objects.FirstOrDefault(o => o.name == nombre)?.GetComponent<Button>();
        if (boton == null) {
            return false;
        }
        boton.onClick.Invoke();
        Correr();
        return true;
    }

    /// <summary>
    /// Runs a frame, and more while the last one loaded a scene or a run goes on in Play.
    /// </summary>
    public static void Correr()
    {
        int frames = 0;
        do {
            Engine.Frame(Paso);
        } while ((Engine.Loaded || Engine.Scene == "Play") && ++frames < Tope);
    }

    public static string Texto() =>
        Engine.Objects.Select(o => o.GetComponent<TextMeshProUGUI>()).FirstOrDefault(t => t != null)?.text;

    static void Mostrar() => Console.WriteLine(Engine.Scene + ": " + Texto());

    public static void RegistrarEscenas()
    {
        Registrar("Create", () => {
            SetupManager setup = Poner<SetupManager>("SetupManager");
            setup.TextoHoraDia = Poner<TextMeshProUGUI>("TextoHoraDia");
            Asignar(setup, "boton", Poner<Button>("iniciar"));
            Asignar(setup, "botonBajar", Poner<Button>("bajar"));
            Asignar(setup, "botonSubir", Poner<Button>("subir"));
        });

        Registrar("Play", () => {
            SimulatorManager simulador = Poner<SimulatorManager>("SimulatorManager");
            simulador.DirectionalLight = Poner<Light>("Directional Light");
            simulador.camara = Poner<Camera>("Main Camera");
            Poner<Timer>("Timer");

            // The box is a prefab: not in the scene, only an original to copy.
            simulador.caja = new GameObject("caja") { tag = "Caja" };
            simulador.caja.AddComponent<Collider>();

            // One closed loop through the warehouse's four corner cells, the same for every robot.
            var puntos = new List<Transform>();
            foreach ((int x, int z) in new[] { (0, 0), (9, 0), (9, 9), (0, 9) }) {
                Collider punto = Poner<Collider>("waypoint (" + x + ", " + z + ")");
                punto.gameObject.tag = "Waypoint";
                punto.transform.position = new Vector3(x + 0.5f, 1.78f, z + 0.5f);
                puntos.Add(punto.transform);
            }
            for (int i = 0; i < puntos.Count; i++) {
                GameObject punto = puntos[i].gameObject;
                Transform siguiente = puntos[(i + 1) % puntos.Count];
                punto.AddComponent<Waypoints0>().nextPoint = siguiente;
                punto.AddComponent<Waypoints1>().nextPoint = siguiente;
                punto.AddComponent<Waypoints2>().nextPoint = siguiente;
                punto.AddComponent<Waypoints3>().nextPoint = siguiente;
                punto.AddComponent<Waypoints4>().nextPoint = siguiente;
            }

            // The scene's robot stands on the loop, in the robot column where no box goes.
            RobotMovement robot = Poner<RobotMovement>("robot");
            robot.gameObject.AddComponent<Collider>();
            robot.transform.position = new Vector3(0.5f, 1.78f, 5.5f);
            robot.target0 = robot.target1 = robot.target2 = robot.target3 = robot.target4 = puntos[0];
            simulador.robot = robot.gameObject;
        });

        Registrar("End", () => {
            EndManager fin = Poner<EndManager>("EndManager");
            fin.textoTiempo = Poner<TextMeshProUGUI>("textoTiempo");
            fin.reiniciar = Poner<Button>("reiniciar");
        });
    }

    static void Registrar(string nombre, Action construir) => Engine.Register(nombre, () => {
        escena = new List<GameObject>();
        construir();
        return escena;
    });

    // A new object of the scene, bearing the name, with a component T.
    static T Poner<T>(string nombre) where T : Component, new()
    {
        var objeto = new GameObject(nombre);
        escena.Add(objeto);
        return objeto.AddComponent<T>();
    }

    // Sets a private [SerializeField] field, as the inspector does.
    static void Asignar(object destino, string campo, object valor) =>
        destino.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destino, valor);
}
