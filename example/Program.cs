// The engine's part: builds a scene, calls each car's Start once, then its Update once a frame.
using System.Reflection;
using UnityEngine;

static void Call(CarNpc car, string method) =>
    typeof(CarNpc).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(car, null);
static string At(Vector3 p) => $"({p.x:0.##}, {p.y:0.##}, {p.z:0.##})";

var player = new GameObject("Bmw740");
var cars = new List<CarNpc>();
string[] names = { "Forward", "KillBack", "Left", "Right", "FlyRight" };
for (int i = 0; i < names.Length; i++)
{
    var car = new GameObject(names[i]).AddComponent<CarNpc>();
    // Indices 0 to 4 give dir 0, 1, 2, 3, 3, so FlyRight shares Right's dir and differs only by
    // isFly.
    car.dir = Math.Min(i, 3);
    car.isFly = i == 4;
    Call(car, "Start");
    cars.Add(car);
}

cars[0].showBlood(new GameObject("Blood"));
// Instantiate names its copy after the original plus "(Clone)", which is how the copy is found
// here.
var blood = GameObject.Find("Blood(Clone)").transform;
Console.WriteLine($"crash effect at {At(blood.position)}, scale {At(blood.localScale)}");

// Each frame stands for 0.125 s, so the player gains 1.25 on z per frame and 75 over the 60
// frames.
Time.deltaTime = 0.125f;
for (int frame = 1; frame <= 60; frame++)
{
    player.transform.position += Vector3.forward * 10 * Time.deltaTime;
    // The loop walks a copy because cars.Remove inside it would otherwise change the list being
    // enumerated.
    foreach (var car in cars.ToArray())
    {
        Call(car, "Update");
        if (GameObject.Find(car.gameObject.name) == null)
        {
            Console.WriteLine($"frame {frame}: {car.gameObject.name} removed at {At(car.transform.position)}");
            cars.Remove(car);
        }
    }
}
