// The start: Unity's part for one level, which Unity would otherwise do. It builds the level
// "GameScene" (LevelScene), runs the frame loop, and after the countdown taps once a second at each
// point "x,y" given on the command line. It prints what happens and the scene asked for next.
//   dotnet run --project example -- 6,2 6,2 6,2
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        // A fixed seed, so random picks such as which dino the cannon loads repeat from run to
        // run.
        UnityEngine.Random.InitState(1);
        PlayerPrefs.SetInt("Level", 1);
        string asked = null;
        Engine.Scenes.AddRange(LevelScene.BuildList);
        // Only "GameScene" is built. Any other scene a script loads, such as "GameOver", is just
        // recorded in asked, which ends the loop.
        Engine.SceneBuilder = name =>
        {
            if (name == "GameScene") LevelScene.Build(name);
            else asked = name;
        };
        SceneManager.LoadScene("GameScene");
        // LoadScene only marks the scene, so this Frame builds it at its end, and its scripts wake
        // on the next Frame.
        Engine.Frame();
        Console.WriteLine("Level " + PlayerPrefs.GetInt("Level") + ", scene " + SceneManager.GetActiveScene().name);

        Vector2[] taps = new Vector2[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            string[] xy = args[i].Split(',');
            // Parsed with invariant culture, so "6.5,2" gives (6.5, 2) wherever the program runs.
            // A malformed pair throws.
            taps[i] = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
        }

        BarraHambre hunger = GameObject.Find("GameManager").GetComponent<BarraHambre>();
        DinoWinLose result = hunger.GetComponent<DinoWinLose>();
        GameOverCountDown clock = hunger.GetComponent<GameOverCountDown>();
        string word = "";
        float lastHunger = hunger.Hungry;
        int shots = 0, breaks = 0, items = 0, next = 0;
        bool told = false;
        // The countdown takes 4 s; then a tap a second.
        while (asked == null && Time.time < 300f)
        {
            // Tap k is queued once the clock reaches 5 + k seconds: the first at 5 s, the next at
            // 6 s.
            if (next < taps.Length && Time.time >= 5f + next)
            {
                Engine.Tap(taps[next++]);
            }
            Engine.Frame();
            // Stop before the lookups below, since the scene's objects were destroyed at the end
            // of that frame.
            if (asked != null) break;
            string timerText = GameObject.Find("Level Timer").GetComponent<UnityEngine.UI.Text>().text;
            if (Time.time < 4f && timerText != word && timerText != "")
            {
                word = timerText;
                Console.WriteLine(word);
            }
            int fired = PlayerPrefs.GetInt("dinoLight") + PlayerPrefs.GetInt("dinoHeavy");
            if (fired > shots)
            {
                shots = fired;
                // taps[next - 1] is the latest queued tap, the one this shot was aimed at.
                Console.WriteLine("shot " + shots + " toward " + taps[next - 1]);
            }
            if (PlayerPrefs.GetInt("Destroy") > breaks)
            {
                breaks = PlayerPrefs.GetInt("Destroy");
                Console.WriteLine("the cannon is spent: it breaks and drops its dino; repair under way");
            }
            // Each change in hunger is printed once and then remembered, so a steady value prints
            // nothing.
            if (hunger.Hungry != lastHunger)
            {
                Console.WriteLine((hunger.Hungry < lastHunger ? "bite" : "hit the body") + ": hunger " + hunger.Hungry);
                lastHunger = hunger.Hungry;
            }
            int dropped = GameObject.FindGameObjectsWithTag("Item").Length + GameObject.FindGameObjectsWithTag("PowerUp").Length;
            if (dropped > items) Console.WriteLine("an item drops out of the boss");
            items = dropped;
            if (result.blockWinLose && !told)
            {
                told = true;
                Console.WriteLine(result.GameWin ? "WIN with " + clock.gameOverCountDownSeconds + " s left" : "LOSS");
            }
        }
        Console.WriteLine("score: " + (int)PlayerPrefs.GetFloat("Player_Score"));
        Console.WriteLine("next scene: " + (asked ?? "none") + " (Level " + PlayerPrefs.GetInt("Level") + ")");
        // Exit code 0 when a script asked for another scene, 1 when 300 s passed without one.
        return asked == null ? 1 : 0;
    }
}
