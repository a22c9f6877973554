// A plain stand-in for Unity's sprites, animator and audio, uGUI's Button, TextMeshPro's text and
// Cinemachine's camera. Nothing is drawn: each keeps its values, and audio writes what it plays.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public Vector2 size;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools;

        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;

        public bool GetBool(string name) => bools != null && bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("play " + clip.name);

        public void Play() => PlayOneShot(clip);

        public void Pause() => Console.WriteLine("pause " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCameraBase : Component
    {
        public Transform Follow;
    }
}
