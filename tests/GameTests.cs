using UnityEngine;
using Xunit;

// The tests share the stand-in's static state, so they stay in one class.
public class GameTests
{
    const float dt = 1 / 60f;

    /// <summary>
    /// LoadScene drops every object not marked to keep, so each test gets a fresh rocket and
    /// terrain from BuildScene; Input values set by an earlier test stay as they were.
    /// </summary>
    static Rigidbody2D Scene(out RocketThrust thrust)
    {
        Engine.LoadScene();
        Example.BuildScene();
        thrust = Example.rocket.GetComponent<RocketThrust>();
        return Example.rocket.GetComponent<Rigidbody2D>();
    }

    [Fact]
    public void LaunchSetsCentreOfMassAndClimbSpeed()
    {
        var body = Scene(out var thrust);
        // With rocketUpSpeed at 0.5, one frame should leave a climb speed of 0.5 plus one 1/60 s
        // step of force 5, about 0.583.
        thrust.rocketUpSpeed = 0.5f;
        Engine.Frame(dt);
        Assert.Equal(new Vector2(0, -0.2f), body.centerOfMass);
        Assert.Equal(0.5f + 5 * dt, body.velocity.y, 4);
    }

    /// <summary>
    /// Frames set to 2 splits one 1/60 s step into two half-frames and expects the same result.
    /// With the mouse at x 100 the side is 1, so the expected spin is 3000 × 1/60 × 0.1 = 5 and the
    /// sideways speed is 0.2/60.
    /// </summary>
    [Theory, InlineData(100, 1, 1), InlineData(700, -1, 2)]
    public void SteeringSpinsAndPushesAwayFromTheMouseSide(float mouseX, float side, int frames)
    {
        var body = Scene(out _);
        Input.leftButton = true;
        Input.mousePosition = new Vector3(mouseX, 300, 0);
        Input.axes["MouseHorizontal"] = 3000;
        for (int f = 0; f < frames; f++)
            Engine.Frame(dt / frames);
        Assert.Equal(side * 3000 * dt * 0.1f, body.angularVelocity, 4);
        Assert.Equal(side * 0.2f * dt, body.velocity.x, 5);
        Input.leftButton = false;
        // The button is released and the mouse is moved to the mirrored x, and the spin must not
        // change.
        Input.mousePosition = new Vector3(800 - mouseX, 300, 0);
        Engine.Frame(dt);
        Assert.Equal(side * 3000 * dt * 0.1f, body.angularVelocity, 4);
    }

    [Theory, InlineData(-30, 1.1f, 2.1f), InlineData(80, 1.8f, 1.55f), InlineData(245, 2.25f, 1.3f), InlineData(200, 1.8f, 1.3f)]
    public void SpeedIsCappedByTiltThenMultiplied(float tilt, float capX, float capY)
    {
        var body = Scene(out var thrust);
        thrust.generalSpeedMultiplier = 2;
        // A zero-length frame runs Start and Update before the tilt, nose position and velocity
        // are set by hand.
        Engine.Frame(0);
        body.transform.localRotation = Quaternion.Euler(0, 0, tilt);
        body.transform.GetChild(0).localPosition = default;
        body.velocity = new Vector2(-10, 10);
        Engine.Frame(dt);
        // For example, a tilt of -30 with multiplier 2 expects the velocity (-10, 10) to end as
        // (-2.2, 4.2).
        Assert.Equal(new Vector2(-capX * 2, capY * 2), body.velocity);
    }

    [Fact]
    public void TerrainTakesAQuarterTurn()
    {
        Scene(out _);
        Engine.Frame(dt);
        // A single 1/60 s frame is expected to leave the terrain turned to exactly 90 degrees.
        Assert.Equal(90, Example.terrain.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void FirstSoundManagerAndFlagsSurviveASceneLoad()
    {
        // No other test here sets these flags, so they must still be false before the first scene
        // is built.
        Assert.False(StaticIsGameStarted.isGameStarted || StaticIsGameStarted.isTutorialFinished);
        Scene(out _);
        Engine.Frame(dt);
        var first = SoundManager.soundManager;
        StaticIsGameStarted.isGameStarted = StaticIsGameStarted.isTutorialFinished = true;
        Scene(out _);
        Engine.Frame(dt);
        // The second load must keep the first SoundManager instance and leave only one object
        // carrying a SoundManager.
        Assert.Same(first, SoundManager.soundManager);
        Assert.Single(Engine.objects, o => o.GetComponent<SoundManager>() != null);
        Assert.True(StaticIsGameStarted.isGameStarted && StaticIsGameStarted.isTutorialFinished);
    }
}
