/*
 * Checks CarNpc's driving, leaving the view, horn and crash effect by calling its private Start
 * and Update through reflection with a chosen Time.deltaTime. The static scene list outlives each
 * test, so cars get names of their own for GameObject.Find, and the constructor, run before every
 * test, replaces the player Bmw740.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// Drives CarNpc as Unity would: Start once, then Update once a frame.
public class CarNpcTests
{
    static void Call(CarNpc car, string method) =>
        typeof(CarNpc).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(car, null);

    static CarNpc Car(string name, int dir, float x = 0, float z = 0)
    {
        var car = new GameObject(name).AddComponent<CarNpc>();
        car.dir = dir;
        car.transform.position = new Vector3(x, 0, z);
        Call(car, "Start");
        return car;
    }

    public CarNpcTests()
    {
        // On the first run Find gives null, which Destroy ignores.
        GameObject.Destroy(GameObject.Find("Bmw740"));
        new GameObject("Bmw740");
    }

    [Fact]
    public void EachDirectionDrivesSpeedTimesDeltaTime()
    {
        Time.deltaTime = 0.5f;
        // Each entry is speed times 0.5, so 2.5 implies a default speed of 5; dir 4 is expected
        // not to move.
        Vector3[] expected = { new(0, 0, 2.5f), new(0, 0, -2.5f), new(-2.5f, 0, 0), new(2.5f, 0, 0), new(0, 0, 0) };
        for (int dir = 0; dir < expected.Length; dir++)
        {
            var car = Car("Drive" + dir, dir);
            Call(car, "Update");
            Assert.Equal(expected[dir], car.transform.position);
        }
    }

    [Fact]
    public void CarsLeaveOncePastTheView()
    {
        Time.deltaTime = 0.25f;
        // Each car starts 0.5 inside an edge and moves 0.25 per Update, so it stays after one and
        // is expected gone on the second, exactly at the edge (OutBack: -29.5, -29.75, -30).
        CarNpc[] cars =
        {
            Car("OutBack", 1, z: 0.5f - Global.screen_h),
            Car("OutLeft", 2, x: 0.5f - Global.screen_w),
            Car("OutRight", 3, x: Global.screen_w - 0.5f),
            Car("OutFly", 0, z: 29.5f),
        };
        cars[3].isFly = true;
        foreach (var car in cars) car.speed = 1;
        foreach (var stays in new[] { true, false })
            foreach (var car in cars)
            {
                Call(car, "Update");
                Assert.Equal(stays, GameObject.Find(car.gameObject.name) != null);
            }
    }

    [Fact]
    public void KillCarsSometimesHonkMindi()
    {
        int honks = 0;
        for (int i = 0; i < 300; i++)
        {
            if (Car("KillCar" + i, 0).gameObject.GetComponent<AudioSource>()?.clip.name == "mindi") honks++;
            Assert.Null(Car("Car" + i, 0).gameObject.GetComponent<AudioSource>());
        }
        // The bounds allow for Random.Range; plain Car names are expected never to get an
        // AudioSource.
        Assert.InRange(honks, 50, 140);
        var quiet = Car("Quiet", 0);
        quiet.PlayAudioClip(null);
        Assert.Null(quiet.gameObject.GetComponent<AudioSource>());
    }

    [Fact]
    public void ShowBloodPutsACopyOfTheEffectAtTheCar()
    {
        var effect = new GameObject("Boom");
        effect.transform.position = new Vector3(1, 2, 3);
        Car("Crash", 0, 3, 4).showBlood(effect);
        var copy = GameObject.Find("Boom(Clone)").transform;
        // Expected at the car's (3,0,4) plus (0,5,5), whatever the effect's own position.
        Assert.Equal(new Vector3(3, 5, 9), copy.position);
        Assert.Equal(new Vector3(10, 10, 10), copy.localScale);
        Assert.Equal(new Vector3(1, 2, 3), effect.transform.position);
    }
}
