/*
 * Plays a list of songs in random order on this object's AudioSource. Start applies the saved
 * music volume, shuffles the list into a queue and plays the first song after three seconds.
 * Update moves to the next song when the current clip stops. Each song start sets the notification
 * text and opens it three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicHandler : MonoBehaviour
{
    [SerializeField]
    private SoundSaveHandler ssH;

    [SerializeField]
    private Michsky.MUIP.NotificationManager myNotification;

    /// <summary>
    /// ShuffleSongs reorders this list in place, so its order changes after every shuffle.
    /// </summary>
    public List<Music> songs = new List<Music>();
    private Queue<Music> songQueue = new Queue<Music>();
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // An AudioSource is added at runtime if the object lacks one.
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }

        ssH.LoadData();

        float tempMusic;
        // A missing or unparsable value leaves volume at 0.
        float.TryParse(ssH.loadedPlayer.musicSound, out tempMusic);
        audioSource.volume = tempMusic;

        ShuffleAndQueueSongs();
        Invoke("PlayNextSong", 3f);
    }

    void Update()
    {
        // Check if the current song has finished playing; there is none until Start's delayed call
        // plays the first.
        if (audioSource.clip != null && !audioSource.isPlaying && songQueue.Count > 0)
        {
            PlayNextSong();
        }
    }

    public void ShuffleAndQueueSongs()
    {
        ShuffleSongs();
        EnqueueSongs();
    }

    private void ShuffleSongs()
    {
        System.Random rng = new System.Random();
        int n = songs.Count;
        // Fisher–Yates: with 3 songs, slot 2 swaps with a random slot 0–2, then slot 1 with 0–1.
        while (n > 1)
        {
            n--;
            int k = rng.Next(n + 1);
            Music temp = songs[k];
            songs[k] = songs[n];
            songs[n] = temp;
        }
    }
    public void PlayNextSong()
    {
        if (songQueue.Count == 0)
        {
            // An empty song list leaves the queue empty, and Dequeue then throws.
            ShuffleAndQueueSongs();
        }

        Music nextSong = songQueue.Dequeue();
        PlaySong(nextSong);
    }

    private void EnqueueSongs()
    {
        // Clearing first stops repeated calls from queueing songs twice.
        songQueue.Clear();
        foreach (Music song in songs)
        {
            songQueue.Enqueue(song);
        }
    }

    private void PlaySong(Music song)
    {
        // Play the song

        myNotification.title = "Now Playing: " + song.songTitle;
        myNotification.description = "Now Playing: " + song.songTitle + " by " + song.artistTitle;

        audioSource.clip = song.songClip;
        audioSource.Play();
        // The notification opens three seconds after the song starts.
        Invoke("NotificationPlay", 3f);
    }
    private void NotificationPlay()
    {
        myNotification.OpenNotification();
    }
}

[System.Serializable]
public class Music
{
    public string songTitle;
    public string artistTitle;
    public AudioClip songClip;
}
