// Stand-ins for the Unity modules and UI packages that the scripts use (UI, scenes, events, tilemaps,
// TextMeshPro, Modern UI Pack's notifications), written for this project; not their makers' code.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        public float value;
    }

    /// <summary>Prints when its colour's alpha shows or hides it.</summary>
    public class Graphic : Component
    {
        private Color shade = new Color(1, 1, 1, 1);
        public Color color
        {
            get => shade;
            set
            {
                if ((shade.a > 0) != (value.a > 0)) Engine.Print((value.a > 0 ? "[shown] " : "[hidden] ") + name);
                shade = value;
            }
        }
    }

    public class Image : Graphic { }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        private string shown = "";
        public UnityEngine.Color color = new UnityEngine.Color(1, 1, 1, 1);
        public string text
        {
            get => shown;
            set
            {
                if (shown != value) UnityEngine.Engine.Print($"[text] {name}: {value}");
                shown = value;
            }
        }
    }
}

namespace Michsky.MUIP
{
    public class NotificationManager : UnityEngine.Component
    {
        public string title;
        public string description;
        public void UpdateUI() { }
        public void OpenNotification() => UnityEngine.Engine.Print($"[notification] {title} | {description}");
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Has no public state, so JSON gives it back empty.</summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame; the start builds the scene.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object { }

    public class Tilemap : Component
    {
        private readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        public Vector3Int WorldToCell(Vector3 position) =>
            new Vector3Int((int)System.MathF.Floor(position.x), (int)System.MathF.Floor(position.y), 0);
        public TileBase GetTile(Vector3Int position) => tiles.GetValueOrDefault(position);
        public void SetTile(Vector3Int position, TileBase tile)
        {
            tiles[position] = tile;
            Engine.Print($"[tile] {name} {position}: {tile?.name}");
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
