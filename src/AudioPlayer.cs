/*
 * Central sound player with separate AudioSources for music, voice, two looping effect channels
 * and two effect channels. Other code reaches it through the static instance set in Awake and
 * cleared in OnDestroy. Each channel has play, looping play and stop methods, and stopping also
 * clears the clip. Delayed one-shots wait in coroutines on this component. Normal plays reset
 * pitch to 1, while pitched one-shots pick a random pitch near the given value.
 */
using UnityEngine;
using System.Collections;

public class AudioPlayer : MonoBehaviour {


	public static AudioPlayer instance;


	public AudioSource musicPlayer;
	public AudioSource voicePlayer;
	public AudioSource sfxLoopingPlayer;
	public AudioSource sfxLoopingPlayer2;
	public AudioSource sfxPlayer;
	public AudioSource sfxPlayer2;

	AudioClip defaultMusic;

	float primaryMusicVolume = 1.0f;
    public bool needToAutoPlayMusic = true;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		// Clears the static only when it still points here, so a newer instance isn't dropped.
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{


	}

	public void TurnOnAllSound(bool on)
	{
		if (on)
		{
			// AudioListener.volume is global and affects every source, music included; the two
			// effect players are also muted.
			AudioListener.volume = 1;
			sfxPlayer.mute = false;
			sfxPlayer2.mute = false;
		}
		else
		{
			AudioListener.volume = 0;
			sfxPlayer.mute = true;
			sfxPlayer2.mute = true;
		}
	}

	public void StopAllSounds()
	{
		StopPlayingSfx();
		// The plain Play methods leave loop as it is, so these resets decide whether later plays
		// on each channel repeat.
		sfxPlayer.loop = false;
		StopPlayingSfxLoop();
		sfxLoopingPlayer.loop = false;
		StopPlayingSfxLoop2();
		sfxLoopingPlayer2.loop = false;
		StopPlayingSfx2();
		sfxPlayer2.loop = false;
		StopPlayingVoice();
		voicePlayer.loop = false;
	}

	//-- SfxLooping--

	public bool IsPlayingSfxLoop()
	{
		return sfxLoopingPlayer.isPlaying;
	}

	/// <summary>
	/// Unlike StartPlayingSfxLoop, this keeps whatever loop setting the source already has.
	/// </summary>
	public void PlaySfxLoop(AudioClip audioClip,float delay = 0)
	{
		sfxLoopingPlayer.clip = audioClip;
		sfxLoopingPlayer.PlayDelayed(delay);
	}

	public void PlayOneShotLoop(AudioClip audioClip,float delay = 0)
	{
		StartCoroutine(PlayOneShotLoopDelayed(audioClip,delay));
	}
	IEnumerator PlayOneShotLoopDelayed(AudioClip audioClip,float delay = 0)
	{
		yield return new WaitForSeconds(delay);
		// PlayOneShot plays over the source's assigned clip rather than replacing it.
		sfxLoopingPlayer.PlayOneShot(audioClip);
	}

	public void StartPlayingSfxLoop(AudioClip audioClip,float delay = 0)
	{
		sfxLoopingPlayer.clip = audioClip;
		sfxLoopingPlayer.loop = true;
		sfxLoopingPlayer.PlayDelayed(delay);

	}

	public void StopPlayingSfxLoop()
	{
		sfxLoopingPlayer.Stop();
		sfxLoopingPlayer.clip = null;
	}

	public void SetPitchSfxLoop(float pitch)
	{
		sfxLoopingPlayer.pitch = pitch;
	}
			
//-- SfxLooping 2--

	public void PlaySfxLoop2(AudioClip audioClip,float delay = 0)
	{
		sfxLoopingPlayer2.clip = audioClip;
		sfxLoopingPlayer2.loop = true;
		sfxLoopingPlayer2.PlayDelayed(delay);

	}

	public void StopPlayingSfxLoop2()
	{
		sfxLoopingPlayer2.Stop();
		sfxLoopingPlayer2.clip = null;
	}

	public bool IsPlayingSfxLoop2()
	{
		return sfxLoopingPlayer2.isPlaying;
	}
	//--SFX--
	public bool IsPlayingSfx()
	{
		return sfxPlayer.isPlaying;
	}
	public void PlaySfx(AudioClip audioClip, float delay = 0)
	{
		SetPitchSfx(1);
		sfxPlayer.clip = audioClip;
		sfxPlayer.PlayDelayed(delay);
	}

	public void PlayOneShot(AudioClip audioClip, float delay = 0)
	{
		StartCoroutine(PlayOneShotDelayed(audioClip, delay));
	}
	IEnumerator PlayOneShotDelayed(AudioClip audioClip, float delay = 0, float pitch = 0)
	{
		yield return new WaitForSeconds(delay);
        // A pitch of 0 means none was given and resets to 1. Any other value is varied by up to
        // 5%, e.g. 1.2 gives 1.14 to 1.26. The pitch is set on the shared source, so it also
        // changes sound already playing there.
        if (pitch == 0)
        {
            SetPitchSfx(1);
        }
        else
        {
            var pitch1 = Random.Range(pitch*0.95f,pitch * 1.05f);
            SetPitchSfx(pitch1);
        }
		sfxPlayer.PlayOneShot(audioClip);
	}
    public void PlayOneShot(AudioClip audioClip,float delay,float pitch)
    {
        StartCoroutine(PlayOneShotDelayed(audioClip, delay,pitch));
    }
	public void StartPlayingSfx(AudioClip audioClip, float delay = 0)
	{
		SetPitchSfx(1);
		sfxPlayer.clip = audioClip;
		sfxPlayer.loop = true;
		sfxPlayer.PlayDelayed(delay);

	}

	public void StopPlayingSfx()
	{
		sfxPlayer.Stop();
		sfxPlayer.clip = null;
	}

	public void SetPitchSfx(float pitch)
	{
		sfxPlayer.pitch = pitch;
	}


	//--SFX2--

	public bool IsPlayingSfx2()
	{
		return sfxPlayer2.isPlaying;
	}
	public void PlaySfx2(AudioClip audioClip, float delay = 0)
	{
		SetPitchSfx2(1);
		sfxPlayer2.clip = audioClip;
		sfxPlayer2.PlayDelayed(delay);
	}

	public void PlayOneShot2(AudioClip audioClip, float delay = 0)
	{
		StartCoroutine(PlayOneShotDelayed2(audioClip, delay));
	}
	IEnumerator PlayOneShotDelayed2(AudioClip audioClip, float delay = 0, float pitch = 0)
	{
		yield return new WaitForSeconds(delay);
        if (pitch == 0)
        {
            SetPitchSfx2(1);
        }
        else
        {
            // This channel varies pitch by up to 20%, e.g. 1.0 gives 0.8 to 1.2.
            var pitch2 = Random.Range(pitch*0.8f, pitch * 1.2f);
            SetPitchSfx2(pitch2);
        }
		sfxPlayer2.PlayOneShot(audioClip);
	}
    public void PlayOneShot2(AudioClip audioClip, float delay,float pitch)
    {
        StartCoroutine(PlayOneShotDelayed2(audioClip, delay,pitch));
    }
	public void StartPlayingSfx2(AudioClip audioClip, float delay = 0)
	{
		SetPitchSfx2(1);
		sfxPlayer2.clip = audioClip;
		sfxPlayer2.loop = true;
		sfxPlayer2.PlayDelayed(delay);

	}

	public void StopPlayingSfx2()
	{
		sfxPlayer2.Stop();
		sfxPlayer2.clip = null;
	}

	public void SetPitchSfx2(float pitch)
	{
		sfxPlayer2.pitch = pitch;
	}


	// -- voice --

	public bool IsPlayingVoise()
	{
		return voicePlayer.isPlaying;
	}

	public void PlayVoiceOneShot(AudioClip audioClip, float delay = 0)
	{
		// Ignored while a voice line is playing; PlayForcedVoiceOneShot replaces the current line
		// instead.
		if (!voicePlayer.isPlaying)
		{
			voicePlayer.clip = audioClip;
			voicePlayer.PlayDelayed(delay);
		}
	}

	public void PlayForcedVoiceOneShot(AudioClip audioClip, float delay = 0)
	{

		voicePlayer.clip = audioClip;
		voicePlayer.PlayDelayed(delay);

	}

	public void StopPlayingVoice()
	{
		voicePlayer.Stop();
		voicePlayer.clip = null;
	}


	//-- background music--

	public void TurnOnBackgroundMusic(bool on){
        // Muting keeps the music playing silently, so it carries on from where it is when unmuted.
        musicPlayer.mute = !on;

	}

	public void PlayCustomMusic(AudioClip audioClip)
	{
		musicPlayer.clip = audioClip;
		musicPlayer.Play();
	}

	public void PlayDefaultMusic()
	{
		musicPlayer.clip = defaultMusic;
		musicPlayer.Play();
	}

	public void SetMusicVolume(float newVolume)
	{
		musicPlayer.volume = newVolume;
	}

	public float GetMusicVolume()
	{
		return  musicPlayer.volume;
	}

	public void ResetMusicVolume()
	{
		// primaryMusicVolume is 1, so this restores full music volume.
		musicPlayer.volume = primaryMusicVolume;
	}
}
