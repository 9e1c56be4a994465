/*
 * Plays a random one of six assigned clips on one source and, whenever it stops, picks another at
 * random, so a track may repeat.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class GameAudioScript : MonoBehaviour
{

    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    public AudioClip clip6;
    public AudioSource source;
    System.Random random = new System.Random();

    List<AudioClip> list = new List<AudioClip>();
    
  
    void Update()
    {
        if(!source.isPlaying) //переключение аудиотреков
            {
                // Next(6) returns 0 to 5, matching the six entries added in Awake.
                source.clip = list[random.Next(6)];
                source.Play();
            }
    }
    void Awake()
    {
        //добавление треков в плейлист
        list.Add(clip1);
        list.Add(clip2);
        list.Add(clip3);
        list.Add(clip4);
        list.Add(clip5);
        list.Add(clip6);

        // Starts the first track at once, before Update ever checks.
        source.clip = list[random.Next(6)];
        source.Play();

    }
}
