/*
 * Starts playing the assigned music AudioSource once, when the component starts.
 */
using UnityEngine;

public class MainMusicAllowedToPlay : MonoBehaviour {

    public AudioSource music;
	
	void Start () {
        if (Application.isEditor)
            music.Play();
        else
            music.Play();
	}
}
