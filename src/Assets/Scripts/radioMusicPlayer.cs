/*
 * Keeps an AudioSource playing random clips, starting another whenever playback stops, once the
 * clip picked at Start has loaded.
 */
using UnityEngine;

public class radioMusicPlayer : MonoBehaviour {
    public AudioClip[] songList;
    public AudioSource musicPlayer;
    int songSellect;
	// Use this for initialization
	void Start () {
        songSellect = Random.Range(0, songList.Length);
	}
	
	// Update is called once per frame
	void Update () {
		if(songList[songSellect].loadState == AudioDataLoadState.Loaded)
        {
            if(musicPlayer.isPlaying == false)
            {
                musicPlayer.priority = 120;
                // A fresh random pick, not necessarily the clip checked above.
                musicPlayer.clip = songList[Random.Range(0, songList.Length)];
                musicPlayer.Play();
            }
        }
	}
}
