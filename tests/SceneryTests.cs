/*
 * Builds one scene with every scenery script on a sprite at a fixed start position, then runs it
 * for 120 frames and 36 more seconds and checks positions, alphas, sorting orders, the camera size
 * and the frame rate. Each check compares against the start values set in the scene builder.
 */
using UnityEngine;
using Xunit;

/// <summary>The scenery: every scenery script in one scene, run for some seconds.</summary>
public class SceneryTests : Game
{
    /// <summary>
    /// Every scenery object gets a SpriteRenderer before its script is added, because the checks
    /// read colors and sorting orders from it.
    /// </summary>
    static T Add<T>(string name, float x, float y) where T : Component
    {
        GameObject o = New(name);
        o.transform.position = new Vector3(x, y, 0f);
        o.AddComponent<SpriteRenderer>();
        return o.AddComponent<T>();
    }

    static SpriteRenderer Sprite(string name)
    {
        return Find<SpriteRenderer>(name);
    }

    [Fact]
    public void SceneryScrollsWrapsFadesSwingsAndSetsTheCamera()
    {
        // Set to 60 first so the later check proves that FrameRate changed it to 15.
        Application.targetFrameRate = 60;
        Scenes["Scenery"] = () =>
        {
            GameObject camera = New("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<ResolutionCamera>();
            camera.AddComponent<FrameRate>();
            LavaMove lava = Add<LavaMove>("Lava", 1f, -9.4f);
            lava.sprite = lava.GetComponent<SpriteRenderer>();
            MoveAurora aurora = Add<MoveAurora>("Aurora", -52f, 7.2f);
            New("Aurora 2", aurora.gameObject).AddComponent<SpriteRenderer>();
            Add<Neblina_fondo>("Fog", 1.5f, -6.1f);
            Nubes cloud = Add<Nubes>("Cloud", -19f, 5f);
            cloud.velocidad = 2f; cloud.fin = -20f; cloud.inicio = 20f; cloud.capa = 3;
            cloud.sprite = cloud.GetComponent<SpriteRenderer>();
            Add<gasMove>("Gas", -36f, -7.62f);
            ShadowPtera right = Add<ShadowPtera>("Shadow", 19f, 2f);
            right.velocidad = 2f; right.fin = 20f; right.inicio = -20f;
            ShadowPtera left = Add<ShadowPtera>("Shadow 2", -19f, 3f);
            left.velocidad = 2f; left.fin = -20f; left.inicio = 20f; left.tipe = 1;
            Add<ShakeButtonUID>("Play Button", 0f, 0f);
            Add<AlphaChange>("Title", 0f, 0f);
            NumberCountDown number = Add<NumberCountDown>("Ready", 0f, 0f);
            GameObject one = New("Ready 1", number.gameObject);
            one.AddComponent<SpriteRenderer>();
            New("Ready 2", one).AddComponent<SpriteRenderer>();
        };
        Load("Scenery");
        float low = 0f, high = 0f;
        // The button's angle is tracked on every frame to find how far it swings each way.
        for (int f = 0; f < 120; f++)
        {
            Engine.Frame();
            float z = Find<Transform>("Play Button").rotation.eulerAngles.z;
            // Euler angles come in [0, 360); for example 350° becomes -10° so that left swings
            // show as negative.
            if (z > 180f) z -= 360f;
            low = System.Math.Min(low, z);
            high = System.Math.Max(high, z);
            // On frame 6 the title is still invisible and the Ready number fully visible.
            if (f == 6)
            {
                Assert.Equal(0f, Sprite("Title").color.a);
                Assert.Equal(1f, Sprite("Ready").color.a);
            }
        }
        Assert.InRange(low, -20f, -12f);
        Assert.InRange(high, 12f, 20f);

        Assert.Equal(7, Sprite("Lava").sortingOrder);
        Assert.InRange(Sprite("Aurora").color.a, 0.75f, 0.85f);
        Assert.InRange(Find<Transform>("Aurora").position.x, 88f, 90.5f);
        Assert.InRange(Find<Transform>("Fog").position.x, 0f, 1f);
        Assert.InRange(Find<Transform>("Fog").position.y, -5.6f, -4.6f);
        Assert.Equal(3, Sprite("Cloud").sortingOrder);
        // The cloud moves left from -19, passes its end at -20, restarts at 20 and is near 17 by
        // now; the left-to-right shadow does the same in mirror.
        Assert.InRange(Find<Transform>("Cloud").position.x, 16.9f, 17.1f);
        Assert.InRange(Find<Transform>("Gas").position.x, 35.2f, 35.4f);
        Assert.Equal(-7.62f, Find<Transform>("Gas").position.y);
        Assert.InRange(Find<Transform>("Shadow").position.x, -17.1f, -16.9f);
        Assert.InRange(Find<Transform>("Shadow 2").position.x, 16.9f, 17.1f);
        Assert.InRange(Sprite("Title").color.a, 0.95f, 0.99f);
        Assert.True(Find<Transform>("Ready").localScale == Vector3.one * 3f);
        Assert.True(Sprite("Ready").color.a < 0.01f && Sprite("Ready 2").color.a < 0.01f);
        // 17.6 / 1.78 ≈ 9.888, compared to three decimal places.
        Assert.Equal(17.6f / 1.78f, Camera.main.orthographicSize, 3);
        Assert.Equal(15, Application.targetFrameRate);

        Engine.Run(36f);
        Assert.InRange(Find<Transform>("Lava").position.x, 33f, 35f);
        // After 36 more seconds the lava has moved right to about 34 and its sorting order has
        // risen from 7 to 8.
        Assert.Equal(8, Sprite("Lava").sortingOrder);
        Assert.True(Sprite("Aurora 2").color.a < 0.9f);
        Assert.InRange(Find<Transform>("Fog").position.x, 3.3f, 3.9f);
        Assert.InRange(Find<Transform>("Fog").position.y, -4.3f, -3.7f);
        Assert.Empty(Engine.Errors);
    }
}
