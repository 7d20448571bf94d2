// The program's start: does the engine's part, building the scene and running frames (README.md tells of its input).
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Static so that Main and the tests can reach the objects; every BuildScene call replaces both
    /// fields with new objects.
    /// </summary>
    public static GameObject rocket, terrain;

    public static void BuildScene()
    {
        new GameObject { tag = "MainCamera" }.AddComponent<Camera>();
        rocket = new GameObject();
        // AddComponent runs Awake and OnEnable at once, so the body and the nose child at (0, 1,
        // 0) already exist when RocketThrust is added after them.
        rocket.AddComponent<Rigidbody2D>();
        var nose = new GameObject().transform;
        nose.SetParent(rocket.transform);
        nose.localPosition = new Vector3(0, 1, 0);
        rocket.AddComponent<RocketThrust>();
        terrain = new GameObject();
        terrain.AddComponent<RotateTerrain>();
        new GameObject().AddComponent<SoundManager>();
    }

    static void Main()
    {
        BuildScene();
        // Each line is either "load" or five words: frame count, left button as 1 or 0, mouse x,
        // mouse y and the MouseHorizontal axis.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            var words = line.Split(' ');
            int frames = 1;
            if (words[0] == "load")
            {
                // A "load" line also runs one frame, because frames keeps its value of 1.
                Engine.LoadScene();
                BuildScene();
            }
            else
            {
                frames = int.Parse(words[0]);
                Input.leftButton = words[1] == "1";
                Input.mousePosition = new Vector3(float.Parse(words[2]), float.Parse(words[3]), 0);
                Input.axes["MouseHorizontal"] = float.Parse(words[4]);
            }
            // For example, "3 1 100 300 0" runs three 1/60 s frames with the left button held.
            while (frames-- > 0)
                Engine.Frame(1 / 60f);
            var body = rocket.GetComponent<Rigidbody2D>();
            // The count of SoundManager objects shows whether a scene load left more than one of
            // them.
            Console.WriteLine($"rocket {rocket.transform.position} turn {rocket.transform.rotation.eulerAngles.z:0.0} velocity {body.velocity} spin {body.angularVelocity:0.0}"
                + $" terrain {terrain.transform.localRotation.eulerAngles.z:0} sound managers {Engine.objects.Count(o => o.GetComponent<SoundManager>() != null)}");
        }
    }
}
