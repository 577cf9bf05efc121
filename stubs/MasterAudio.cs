// Stands in for the audio manager plugin: prints what would sound.
using UnityEngine;

public static class MasterAudio
{
	public static void PlaySound(string name)
	{
		Debug.Log("[sound] " + name);
	}

	public static void StartPlaylist(string name)
	{
		Debug.Log("[music] " + name);
	}

	public static void StopAllPlaylists()
	{
		Debug.Log("[music] stop");
	}
}
