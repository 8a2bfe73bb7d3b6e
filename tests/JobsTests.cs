/*
 * Drives the scenes that Program registers through Engine and checks what the scripts do with
 * them: the time-of-day choice in Create, how Play lights and fills the warehouse, the timed run
 * that ends in End, and the robots' box and waypoint triggers. Engine's loaded objects and
 * RobotMovement's static count carry over from one test to the next, so each test loads its own
 * scene and reads counts as it finds them rather than assuming zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests run one at a time: the scripts keep static state.
public class JobsTests
{
    /// <summary>
    /// Register stores each builder under its scene name in a dictionary, so registering again
    /// before every test replaces the builders and still leaves one per name.
    /// </summary>
    public JobsTests() => Program.RegistrarEscenas();

    static GameObject Objeto(string nombre) => Engine.Objects.First(o => o.name == nombre);

    static void Crear()
    {
        Engine.Load("Create");
        Program.Correr();
    }

    [Fact]
    public void LaHoraDelDiaSeEligeEntreMañanaYNoche()
    {
        Crear();
        Program.Pulsar("bajar");
        Assert.Equal("Mañana", Program.Texto());
        Program.Pulsar("subir");
        Assert.Equal("Tarde", Program.Texto());
        Program.Pulsar("subir");
        Assert.Equal("Noche", Program.Texto());
        // A third press of subir still reads Noche, so the choice stops at its top end instead of
        // wrapping round.
        Program.Pulsar("subir");
        Assert.Equal("Noche", Program.Texto());
    }

    [Fact]
    public void IniciarIluminaLaBodegaYColocaCajasYRobots()
    {
        Crear();
        Program.Pulsar("subir");
        Program.Pulsar("subir");
        // The click is invoked directly rather than through Pulsar, because Correr would keep
        // running frames for as long as the scene is Play. The first Frame loads the scene the
        // click left pending, and the second sends Start and then Update to the new scene's
        // behaviours.
        Objeto("iniciar").GetComponent<Button>().onClick.Invoke();
        Engine.Frame(0);
        Engine.Frame(0);

        Assert.Equal("Play", Engine.Scene);
        Assert.Equal((Color)new Color32(54, 54, 97, 255), Objeto("Directional Light").GetComponent<Light>().color);
        var cajas = Engine.Objects.Where(o => o.tag == "Caja").Select(o => o.transform.position).ToList();
        Assert.Equal(15, cajas.Count);
        Assert.Equal(15, cajas.Distinct().Count());
        var robots = Engine.Objects.Where(o => o.GetComponent<RobotMovement>() != null).Select(o => o.name);
        Assert.Equal(new[] { "robot0", "robot1", "robot2", "robot3", "robot4" }, robots.OrderBy(n => n));
        Assert.Equal(new Vector3(5, 11.6f, 5), Objeto("Main Camera").transform.position);
    }

    [Fact]
    public void LaCorridaSeCronometraHastaOchoWaypoints()
    {
        Crear();
        // Pulsar only returns once Correr stops, and Correr keeps running frames while the scene
        // is Play, up to Tope. So by the next line the run has ended in End, or time has run out.
        Program.Pulsar("iniciar");

        Assert.Equal("End", Engine.Scene);
        Assert.Equal(8, RobotMovement.waypointsCompleted);
        float tiempo = PlayerPrefs.GetFloat("tiempo");
        Assert.True(tiempo > 0);
        Assert.Equal(tiempo.ToString(), Program.Texto());

        // robot4's route does not depend on where the boxes and clones fall, so a restart takes as long.
        Program.Pulsar("reiniciar");
        Program.Pulsar("iniciar");
        Assert.Equal(tiempo, PlayerPrefs.GetFloat("tiempo"));
    }

    [Fact]
    public void LosRobotsQuitanCajasYSiguenSusWaypoints()
    {
        Engine.Load("Play");
        Engine.Frame(0);
        Engine.Frame(0);
        GameObject robot0 = Objeto("robot0");
        GameObject caja = Engine.Objects.First(o => o.tag == "Caja");
        GameObject punto = Engine.Objects.First(o => o.tag == "Waypoint");
        // The count is read here rather than assumed zero, since waypointsCompleted is static and
        // keeps whatever earlier tests left in it.
        int completados = RobotMovement.waypointsCompleted;

        // At the same position, the offset on each axis is 0, under the unit box's limit of 1, so
        // the next Frame sends OnTriggerEnter to both the robot and the box.
        robot0.transform.position = caja.transform.position;
        Engine.Frame(0);
        Assert.DoesNotContain(caja, Engine.Objects);

        robot0.transform.position = punto.transform.position;
        Engine.Frame(0);
        Assert.Equal(punto.GetComponent<Waypoints0>().nextPoint, robot0.GetComponent<RobotMovement>().target0);
        Assert.Equal(completados, RobotMovement.waypointsCompleted);

        // Moved onto the same waypoint, robot4's arrival adds one to the shared count, which
        // robot0's arrival above did not.
        Objeto("robot4").transform.position = punto.transform.position;
        Engine.Frame(0);
        Assert.Equal(completados + 1, RobotMovement.waypointsCompleted);
    }
}
