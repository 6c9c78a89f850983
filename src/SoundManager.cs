/*
 * Acts as a persistent audio singleton: the first instance survives scene loads, and later copies
 * destroy themselves. It loads the sound and music flags from DataScript and turns background
 * music on or off by enabling the AudioSource on its own object. Each effect plays on a throwaway
 * GameObject. The clip methods route through MakeSound, which uses a given volume at the manager's
 * position, or through MakeNormalSound, which uses volume 1 at the world origin; both skip
 * playback when isSoundEnable is off. Every toggle writes both flags back through SaveSoundInfo.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    public AudioClip hit1, hit2, hit3;
    public AudioClip skill;
    public AudioClip miss;
    public AudioClip fire;
    public AudioClip teleport;
    public AudioClip click;
    public AudioClip kunai;
    public AudioClip nejiSkill;
    public AudioClip coinSound;
    public AudioClip chidori;
    public AudioClip health;
    public AudioClip reward;
    public AudioClip kunaiDrop;
    public AudioClip rockleeSkill;
    public AudioClip katumSound;
    public AudioClip sharinganSound;
    public AudioClip leeSkill2;
    public AudioClip sealSound;
    public AudioClip waterSound;
    public AudioClip bombSound;
    public AudioClip waterExplosion;
    public AudioClip handSealSound;
    public AudioClip amaterasu;
    public AudioClip narutoShadowClone;
    public AudioClip deidaraSkillSound;
    public AudioClip tayuyaSound;
    public AudioClip tayuyaSound2;
    public AudioClip shisuiSharinganEffect;
    public bool isSoundEnable;
    public bool isMusicEnable;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (this != Instance)
        {
            // Destroy is deferred to the end of the frame, so the rest of Awake still runs on a
            // duplicate.
            Destroy(this.gameObject);
        }


        // Without DataScript, the flags keep their Inspector values.
        if (DataScript.Instance != null)
        {
            isSoundEnable = DataScript.Instance.IsSoundEnable();
            isMusicEnable = DataScript.Instance.IsMusicEnable();
        }
        else
        {
            Debug.Log("chua tao ");
        }

        // Music is stopped at load only when the flag is false; otherwise the AudioSource keeps
        // its own state.
        if (!isMusicEnable)
        {
            StopMusic();
        }
    }

    public void StopMusic()
    {
        GetComponent<AudioSource>().enabled = false;
    }

    public void PlayMusic()
    {
        // Enables the source only when music is allowed, so PlayMusic does nothing while
        // isMusicEnable is false.
        if (isMusicEnable)
        {
            GetComponent<AudioSource>().enabled = true;
        }
    }


    public void MakeHit1Sound()
    {
        if (isSoundEnable)
        {
            MakeSound(hit1, 1f);
        }
    }

    public void MakeHit2Sound()
    {
        if (isSoundEnable)
        {
            MakeSound(hit2, 0.6f);
        }
    }
    public void MakeHit3Sound()
    {
        if (isSoundEnable)
        {
            MakeSound(hit3, 1f);
        }
    }

    public void MakeSkillSound()
    {
        if (isSoundEnable)
        {
            MakeSound(skill, 1f);
        }
    }

    public void MakeMissSound()
    {
        if (isSoundEnable)
        {
            MakeNormalSound(miss);
        }
    }

    /// <summary>
    /// There is no flag check here, but MakeNormalSound still mutes the click when isSoundEnable is
    /// off.
    /// </summary>
    public void MakeClickSound()
    {
      
        MakeNormalSound(click);
    }

    public void MakeShisuiSharinganEffect()
    {
        MakeNormalSound(shisuiSharinganEffect);
    }

    public void MakeTeleportSound()
    {
        MakeNormalSound(teleport);
    }

    public void MakeFireSound()
    {
        MakeSound(fire, 0.5f);
    }

    public void MakeKunaiSound()
    {
        MakeNormalSound(kunai);
    }

    public void MakeNejiSkillSound()
    {
        MakeNormalSound(nejiSkill);
    }

    public void MakeCoinSound()
    {
        MakeNormalSound(coinSound);
    }

    public void MakeChidoriSound()
    {
        MakeNormalSound(chidori);
    }

    public void MakeHealthSound()
    {
        MakeNormalSound(health);
    }

    public void MakeCongratuationSound()
    {
        MakeNormalSound(reward);
    }

    public void MakeKunaiDropSound()
    {
        MakeNormalSound(kunaiDrop);
    }

    public void MakeTayuyaSound()
    {
        MakeNormalSound(tayuyaSound);
    }

    public void MakeTayuyaSound2()
    {
        MakeNormalSound(tayuyaSound2);
    }

    public void MakeRockleeSkillSound()
    {
        MakeNormalSound(rockleeSkill);
    }

    public void MakeKatunSound()
    {
        MakeNormalSound(katumSound);
    }

    public void MakeSharinganSound()
    {
        MakeNormalSound(sharinganSound);
    }

    public void MakeLeeSkill2()
    {
        MakeNormalSound(leeSkill2);
    }

    public void MakeSealSound()
    {
        MakeNormalSound(sealSound);
    }

    public void MakeWaterExplosionSound()
    {
        MakeNormalSound(waterExplosion);
    }

    public void MakeWaterSound()
    {
        MakeNormalSound(waterSound);
    }

    public void MakeBombSound()
    {
        MakeNormalSound(bombSound);
    }

    public void MakeHandSealSound()
    {
        MakeNormalSound(handSealSound);
    }

    public void MakeAmaterasuSound()
    {
        MakeNormalSound(amaterasu);
    }

    public void MakeCloneSound()
    {
        MakeNormalSound(narutoShadowClone);
    }

    public void MakeDeidaraSound()
    {
        MakeNormalSound(deidaraSkillSound);
    }


    public void MakeRandomHitSound()
    {
        // Integer Random.Range excludes the upper bound, so i is 1, 2 or 3; for example, 2 plays
        // hit2 at volume 0.6.
        int i = Random.Range(1, 4);
        switch (i)
        {
            case 1:
                MakeHit1Sound();
                break;
            case 2:
                MakeHit2Sound();
                break;
            case 3:
                MakeHit3Sound();
                break;
        }
    }

    private void MakeSound(AudioClip originalClip,float volume)
    {
        if (isSoundEnable)
        {
            PlayAudioClip(originalClip, transform.position, volume);
        }
    }

    private void MakeNormalSound(AudioClip originalClip)
    {
        if (isSoundEnable)
        {
            PlayAudioClip(originalClip, Vector3.zero, 1);
        }
    }


    public void OnOffMusic()
    {
        // The click plays before the toggle and depends on the sound flag, not the music flag, so
        // it is heard whenever sound is on.
        MakeClickSound();
        isMusicEnable = !isMusicEnable;
        if (isMusicEnable)
        {
            PlayMusic();
        }
        else
        {
            StopMusic();
        }
        SaveSoundInfo();
    }

    public void OnOffSound()
    {
        // Because the flag is toggled first, the click is heard when sound is turned on and not
        // when it is turned off.
        isSoundEnable = !isSoundEnable;
        MakeClickSound();
        SaveSoundInfo();
    }

    public void TurnOnMusic()
    {
        isMusicEnable = true;
        PlayMusic();
        SaveSoundInfo();
    }
    public void TurnOffMusic()
    {
        isMusicEnable = false;
        StopMusic();
        SaveSoundInfo();
    }

    public void TurnOnSound()
    {
        isSoundEnable = true;
        MakeClickSound();
        SaveSoundInfo();
    }
    public void TurnOffSound()
    {
        // The flag is cleared before MakeClickSound, so this path plays no click.
        isSoundEnable = false;
        MakeClickSound();
        SaveSoundInfo();
    }



    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Each effect gets its own source, so overlapping effects don't cut each other off.
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.Play();
        // The object is removed after the clip's length; DontDestroyOnLoad keeps a sound playing
        // across a scene change until then.
        Destroy(go, clip.length);
        DontDestroyOnLoad(go);
        return source;
    }

    public void SaveSoundInfo()
    {
        // Saves both flags together, even when only one of them changed.
        DataScript.Instance.SaveSoundInfo(isSoundEnable, isMusicEnable) ;
    }


    void OnApplicationQuit()
    {
       // Writes the current flags once more on quit.
       SaveSoundInfo();

    }
}
