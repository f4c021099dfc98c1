// Stand-in for AudioController of the audio toolkit, a sound device: it keeps what plays and every
// clip asked for, so that the host can show them.
using System.Collections.Generic;

public static class AudioController
{
	public static readonly List<string> Requested = new List<string>();
	public static string PlayingMusic;
	public static bool MusicEnabled = true;
	public static float LastFadeOut;

	public static void PlayMusic(string audioID)
	{
		Requested.Add(audioID);
		if (MusicEnabled)
		{
			PlayingMusic = audioID;
		}
	}

	public static void Play(string audioID)
	{
		Requested.Add(audioID);
	}

	public static void StopMusic(float fadeOut)
	{
		LastFadeOut = fadeOut;
		PlayingMusic = null;
	}

	public static void StopAll(float fadeOut)
	{
		StopMusic(fadeOut);
	}

	public static void EnableMusic(bool enabled)
	{
		MusicEnabled = enabled;
		if (!enabled)
		{
			PlayingMusic = null;
		}
	}
}
