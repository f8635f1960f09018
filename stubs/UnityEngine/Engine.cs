// Stand-in for Unity's engine services, not Unity: the log, the application, sound and camera as
// plain objects. No sound is played and nothing is drawn.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        German,
        Japanese,
        Korean,
        Spanish,
        Unknown
    }

    public static class Application
    {
        // The language of the current UI culture, e.g. LANG=ko_KR.UTF-8 gives Korean.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
                return Enum.TryParse(language, out SystemLanguage value) ? value : SystemLanguage.Unknown;
            }
        }

        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            PlayerLoop.EndScene();
            loadedLevel = index;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }
}
