// Stand-in for the 2D Toolkit runtime types the scripts use, written from their callers: tk2dSprite (its
// color), tk2dSpriteAnimator (which clip plays and from which frame; no frames are drawn or advanced) and
// tk2dSpriteCollectionData (a type only: src/tk2dRuntime/ISpriteCollectionForceBuild.cs names it).
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    /// <summary>Play the default clip in Start.</summary>
    public bool playAutomatically;

    /// <summary>The clip Play() and PlayFromFrame() use when none has been played yet (set by the scene).</summary>
    public string defaultClip;

    [NonSerialized] string clip;
    [NonSerialized] int frame;
    [NonSerialized] bool playing;

    void Start()
    {
        if (playAutomatically) Play();
    }

    /// <summary>Plays the named clip from its first frame; a clip that is already playing goes on
    /// undisturbed.</summary>
    public void Play(string name)
    {
        if (name == null) return;
        if (playing && clip == name) return;
        clip = name;
        frame = 0;
        playing = true;
    }

    /// <summary>Plays the current clip, or the default one.</summary>
    public void Play()
    {
        Play(clip ?? defaultClip);
    }

    /// <summary>Plays the current clip (or the default one) from the given frame, restarting it.</summary>
    public void PlayFromFrame(int frame)
    {
        string name = clip ?? defaultClip;
        if (name == null) return;
        clip = name;
        this.frame = frame;
        playing = true;
    }

    public void Stop()
    {
        playing = false;
    }
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
