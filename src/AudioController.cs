/*
 * Plays the game's sounds from AudioSource fields assigned on this component. Static methods find
 * the component on the object named AudioHolder on first use and cache it in ac, so later static
 * calls reuse it; instance methods act on their own fields. Every play method does nothing unless
 * GameMainUtil.soundOn is true, as does stopBg, while stopAllSounds and stopAll stop sources
 * whatever soundOn says.
 */
using UnityEngine;
public class AudioController : MonoBehaviour {

	public AudioSource music_bg;
    public AudioSource music_buggo;
    public AudioSource music_fire;
    public AudioSource music_fail;
    public AudioSource music_success;

    public AudioSource music_click;
    public AudioSource music_jishiqi;
    /// <summary>
    /// Indexed by the int passed to playSound, Play and PlaySingle.
    /// </summary>
    public AudioSource[] sounds;
    /// <summary>
    /// Shared instance; a destroyed component compares equal to null in Unity, so the next static
    /// call looks it up again.
    /// </summary>
    public static AudioController ac;
    /// <summary>
    /// The source last started by playSoundSingle, stopped before the next one starts.
    /// </summary>
    AudioSource isplayingsource;
    
	void Start () {
	}

	void Update () {
	
	}

	public static void playBg(){
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }
            AudioSource audio = ac.music_bg;
            // False when the field is unassigned or the source has been destroyed.
            if (audio)
            {
                // Stopping then playing makes playBg always start the music from the beginning.
                if (audio.isPlaying)
                {
                    audio.Stop();
                }
                audio.Play();
            }
        }

	}

    public static void resumeBg()
    {
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }
            AudioSource audio = ac.music_bg;
            if (audio)
            {
                // After stopBg, Play starts from the beginning, because Stop resets the playback
                // position.
                audio.Play();
            }
        }

    }

    public static void stopBg()
    {
        // With sound off this skips the stop, so music started earlier keeps playing.
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }
            AudioSource audio = ac.music_bg;
            if (audio)
            {
                audio.Stop();
            }
        }
    }

    public void playSuccess()
    {
        if (GameMainUtil.soundOn)
        {
            music_success.Play();
        }
    }

    public void playFail()
    {
        if (GameMainUtil.soundOn)
        {
            music_fail.Play();
        }
    }

    public void playClick()
    {
        if (GameMainUtil.soundOn)
        {
            music_click.Play();
        }
    }

    /**
     * 喷水
     * */
    public void playFire()
    {
        if (GameMainUtil.soundOn)
        {
            music_fire.Play();
        }
    }

    public void playBuggo()
    {
        if (GameMainUtil.soundOn)
        {
            music_buggo.Play();
        }
    }

    public static void PlayJishiqi()
    {
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }            
            // No null check on the source, unlike the background music methods.
            ac.music_jishiqi.Play();
        }
    }
    /// <summary>
    /// Stops the named sources only; music_jishiqi and the sounds array are left playing.
    /// </summary>
    public void stopAllSounds()
    {
        music_bg.Stop();
        music_buggo.Stop();
        music_click.Stop();
        music_fail.Stop();
        music_success.Stop();
        music_fire.Stop();
    }

    public void playSound(int i)
    {
        if (GameMainUtil.soundOn)
        {
            // An index outside the sounds array throws IndexOutOfRangeException.
            sounds[i].Play();
        }
    }

    public void stopAll()
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            // Only sources that are playing are stopped; the single-play tracking in
            // isplayingsource is left as it is.
            if (sounds[i].isPlaying)
            {
                sounds[i].Stop();
            }
        }
    }

    public static void Play(int i)
    {
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }
            ac.playSound(i);
        }
    }

    /// <summary>
    /// Unlike Play, this stops the previous single sound before starting the new one.
    /// </summary>
    public static void PlaySingle(int i)
    {
        if (GameMainUtil.soundOn)
        {
            if (ac == null)
            {
                ac = GameObject.Find("AudioHolder").GetComponent<AudioController>();
            }
            ac.playSoundSingle(i);
        }
    }
    /// <summary>
    /// For example PlaySingle(2) then PlaySingle(5) stops sounds[2], starts sounds[5] and remembers
    /// it; sounds started through Play are never stopped here.
    /// </summary>
    private void playSoundSingle(int i)
    {
        if (GameMainUtil.soundOn)
        {
            if (isplayingsource != null)
            {
                isplayingsource.Stop();
            }
            sounds[i].Play();
            isplayingsource = sounds[i];
        }
    }
}
