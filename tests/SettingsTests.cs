/*
 * Checks the music and sound switches, the volume slider label and the translations. Each switch
 * reads its PlayerPrefs key to pick a sprite, and ControlarVolumen applies that key to its audio
 * sources. Traductor, traduceme, updateTexts and TraducemeImagen follow the stored Language index,
 * which is also used by the level countdown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The sound and music switches, and the game's languages.</summary>
public class SettingsTests : Game
{
    /// <summary>
    /// Builds a volume controller over a single AudioSource, tied to the given PlayerPrefs key.
    /// </summary>
    static ControlarVolumen Source(string name, string pref)
    {
        ControlarVolumen volume = New(name).AddComponent<ControlarVolumen>();
        volume.audio = new[] { volume.gameObject.AddComponent<AudioSource>() };
        volume.playerPref = pref;
        return volume;
    }

    [Fact]
    public void SwitchesTurnTheVolumesOnAndOff()
    {
        // The player turned the music off earlier; sound was never set.
        PlayerPrefs.SetFloat("volumen_Musica", 0f);
        Sprite on = new Sprite(), off = new Sprite();
        GameObject manager = New("GameManager");
        manager.AddComponent<HighscoreManager>();
        manager.AddComponent<AchievementMan>();
        manager.AddComponent<VerifyAchievements>();
        Image musicButton = New("Music Button").AddComponent<Image>();
        MusicOnOff music = musicButton.gameObject.AddComponent<MusicOnOff>();
        music.On = on;
        music.Off = off;
        Image soundButton = New("Sound Button").AddComponent<Image>();
        SoundOnOff sound = soundButton.gameObject.AddComponent<SoundOnOff>();
        sound.On = on;
        sound.Off = off;
        ControlarVolumen musicVolume = Source("Music", "volumen_Musica");
        ControlarVolumen soundVolume = Source("Sounds", "volumen_Sonido");
        Slider slider = New("Slider").AddComponent<Slider>();
        ChangeValue label = slider.gameObject.AddComponent<ChangeValue>();
        label.text = New("Slider Value").AddComponent<Text>();
        slider.value = 3f;
        Engine.Frame();
        // The stored 0 turns music off, while the unset sound key counts as on at full volume.
        Assert.Same(off, musicButton.sprite);
        Assert.Equal(0f, musicVolume.audio[0].volume);
        Assert.Same(on, soundButton.sprite);
        Assert.Equal(1f, soundVolume.audio[0].volume);
        // The label shows the slider value as text.
        Assert.Equal("3", label.text.text);

        // Each button's onClick: switch, then set the volume.
        music.Change();
        // The volume is set after the switch, so it reads the value the switch just stored.
        musicVolume.setVolumen();
        sound.Change();
        soundVolume.setVolumen();
        Assert.Same(on, musicButton.sprite);
        Assert.Equal(1f, musicVolume.audio[0].volume);
        Assert.Same(off, soundButton.sprite);
        Assert.Equal(0f, soundVolume.audio[0].volume);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CountdownSpeaksTheChosenLanguage()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("Language", 2);
        Load("GameScene");
        Text timer = Find<Text>("Level Timer");
        string[] words = new string[3];
        for (int i = 0; i < 3; i++)
        {
            // Each word is read half a second into its second so that it never falls on a change.
            Engine.Run(0.5f);
            words[i] = timer.text;
            Engine.Run(0.5f);
        }
        // Language 2 gives the Portuguese words.
        Assert.Equal(new[] { "Preparar", "Apontar", "Fogo!" }, words);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Builds a text object whose starting text is its own name, so an untranslated word can be
    /// recognised.
    /// </summary>
    static GameObject Word(string name, string word, Traductor traductor)
    {
        GameObject o = New(name);
        o.AddComponent<Text>().text = name;
        traduceme t = o.AddComponent<traduceme>();
        t.word = word;
        t.Trd = traductor;
        return o;
    }

    [Fact]
    public void ChangingTheLanguageTranslatesTheScreenAgain()
    {
        PlayerPrefs.SetInt("Language", 1);
        Traductor traductor = New("Traductor").AddComponent<Traductor>();
        updateTexts screen = New("Settings").AddComponent<updateTexts>();
        screen.Trd = traductor;
        screen.updateTextsArray = new[] { Word("Use", "use", traductor), Word("Remove", "remove", traductor) };
        GameObject title = Word("Dino", "", traductor);
        TraducemeImagen pictures = New("Title Picture").AddComponent<TraducemeImagen>();
        pictures.textos = new[] { New("English"), New("Spanish"), New("Portuguese") };
        Engine.Frame();
        // Language 1 gives Spanish.
        Assert.Equal(new[] { "usar", "quitar" }, screen.updateTextsArray.Select(o => o.GetComponent<Text>().text));
        // An empty word leaves the text as it was.
        Assert.Equal("Dino", title.GetComponent<Text>().text);
        // Only the picture at the language index, here 1, is active.
        Assert.Equal(new[] { false, true, false }, pictures.textos.Select(o => o.activeSelf));

        // A language button, then the screen's refresh.
        traductor.ChangeLanguage(0);
        // The screen's texts are refreshed with updateWords after the language change.
        screen.updateWords();
        Assert.Equal(new[] { "use", "remove" }, screen.updateTextsArray.Select(o => o.GetComponent<Text>().text));
        Assert.Empty(Engine.Errors);
    }
}
