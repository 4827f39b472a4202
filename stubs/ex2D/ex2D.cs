// Small working replacement for the ex2D sprite plug-in, written from the game's calls: an atlas
// is its list of element names (the art is blank); a sprite shows one element; an animation plays
// clips of frames with time, sends each clip event's method upwards when its time passes, and
// stops on the last frame at the clip's end.
using System.Collections.Generic;
using UnityEngine;

public class exAtlas
{
    public string[] elements;

    public exAtlas(params string[] elements)
    {
        this.elements = elements;
    }

    public int GetIndexByName(string name)
    {
        return System.Array.IndexOf(elements, name);
    }
}

public class exSprite : MonoBehaviour
{
    public exAtlas atlas;
    public int index;

    public void SetSprite(exAtlas atlas, int index, bool useTextureOffset)
    {
        Show(atlas, index);
        Engine.Log("sprite " + name + " " + (index < 0 ? "?" : atlas.elements[index]));
    }

    internal void Show(exAtlas atlas, int index)
    {
        this.atlas = atlas;
        this.index = index;
    }
}

public class exSpriteAnimClip
{
    public class FrameInfo
    {
        public exAtlas atlas;
        public int index;
    }

    public class EventInfo
    {
        public float time;
        public string methodName;
    }

    public string name;
    public float frameLength = 0.1f;
    public List<FrameInfo> frameInfos = new List<FrameInfo>();
    public List<EventInfo> eventInfos = new List<EventInfo>();

    public float length { get { return frameInfos.Count * frameLength; } }
}

public class exSpriteAnimation : MonoBehaviour
{
    public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
    public exSpriteAnimClip defaultAnimation;
    public bool playAutomatically;
    exSpriteAnimClip current;
    bool playing;
    float time;
    int plays;

    void Start()
    {
        if (playAutomatically)
            PlayDefault();
    }

    public void Play(string name)
    {
        Begin(animations.Find(c => c.name == name));
    }

    public void PlayDefault()
    {
        Begin(defaultAnimation);
    }

    public void Stop()
    {
        playing = false;
    }

    // An empty name asks whether any clip plays.
    public bool IsPlaying(string name)
    {
        return playing && (name == "" || current.name == name);
    }

    void Begin(exSpriteAnimClip clip)
    {
        Engine.Log("clip " + this.name + " " + clip.name);
        current = clip;
        playing = true;
        time = 0;
        plays++;
        ShowFrame();
    }

    void ShowFrame()
    {
        exSpriteAnimClip.FrameInfo frame = current.frameInfos[System.Math.Min((int)(time / current.frameLength), current.frameInfos.Count - 1)];
        exSprite sprite = (exSprite)GetComponent(typeof(exSprite));
        if (sprite != null)
            sprite.Show(frame.atlas, frame.index);
    }

    void LateUpdate()
    {
        if (!playing)
            return;
        float before = time;
        time = System.Math.Min(time + Time.deltaTime, current.length);
        playing = time < current.length;
        ShowFrame();
        int play = plays;
        foreach (exSpriteAnimClip.EventInfo e in current.eventInfos)
            if (e.time > before && e.time <= time && play == plays)
                SendMessageUpwards(e.methodName);
    }
}
