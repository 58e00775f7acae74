// Stand-in for UnityEngine's rendering, camera, audio, animation and particle components and the immediate-mode
// GUI (Unity 4.x): values are kept, nothing is drawn or heard.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material _material;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material material
        {
            get { return _material ?? (_material = new Material()); }
            set { _material = value; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        public void SetPosition(int index, Vector3 position)
        {
        }
    }

    // Orthographic: the camera's rect is the viewport part of the screen it shows; 2 * orthographicSize is its height.
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public static Camera main
        {
            get
            {
                var cameras = FindObjectsOfType<Camera>();
                return System.Array.Find(cameras, c => c.enabled && c.tag == "MainCamera") ?? System.Array.Find(cameras, c => c.enabled);
            }
        }

        private float PixelWidth => rect.width * Screen.width;
        private float PixelHeight => rect.height * Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(
                p.x + ((position.x - rect.x * Screen.width) / PixelWidth * 2f - 1f) * orthographicSize * PixelWidth / PixelHeight,
                p.y + ((position.y - rect.y * Screen.height) / PixelHeight * 2f - 1f) * orthographicSize,
                p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.position;
            return new Vector3(
                rect.x * Screen.width + ((position.x - p.x) / (orthographicSize * PixelWidth / PixelHeight) + 1f) / 2f * PixelWidth,
                rect.y * Screen.height + ((position.y - p.y) / orthographicSize + 1f) / 2f * PixelHeight,
                position.z - p.z);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        // Not Unity's: the clip last played (Play or PlayOneShot), for hosts and tests.
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public sealed class Animator : Behaviour
    {
        // Not Unity's: the state last asked for, for hosts and tests.
        public string currentState { get; private set; }

        public void Play(string stateName) => currentState = stateName;
    }

    // A burst that plays from its creation (play on awake) or Play() for startLifetime seconds of game time.
    public sealed class ParticleSystem : Component
    {
        private float _stopAt = Time.time + 5f;

        public float startSize { get; set; } = 1f;
        public float startLifetime { get; set; } = 5f;
        public bool isStopped => Time.time >= _stopAt;

        public void Play() => _stopAt = Time.time + startLifetime;
        public void Stop() => _stopAt = Time.time;
    }

    public class GUI
    {
        public static GUISkin skin { get; set; }

        public static void Box(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text) => false;

        public static void Label(Rect position, string text)
        {
        }
    }

    public sealed class Gizmos
    {
        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}
