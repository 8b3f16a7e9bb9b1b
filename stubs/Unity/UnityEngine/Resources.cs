// Stand-in for the engine's (Unity 4) Resources, TextAsset, WWW, AssetBundle and the art types. Text files
// load from the Resources folder (setting RESOURCES_PATH, default ./Resources); prefabs are those the host
// registers in Engine.Prefabs. Art is missing: textures, materials and bundles are blank placeholders.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; bytes = System.Text.Encoding.UTF8.GetBytes(text); }
    }

    public class Texture : Object { public int width, height; }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        /// <summary>
        /// Width and height are not stored here, so both stay 0; Unity's texture takes the given
        /// size.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public void ReadPixels(Rect source, int x, int y) { }
        public void Apply() { }
        /// <summary>
        /// Always an empty array here; Unity returns the texture encoded as PNG.
        /// </summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
    }
    public class Sprite : Object { }
    public class Shader : Object { }
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component { }
    public class GUITexture : Behaviour { public Color color = Color.gray; public Texture texture; }

    public static class Resources
    {
        public static string Root { get { return Environment.GetEnvironmentVariable("RESOURCES_PATH") ?? "Resources"; } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            Func<GameObject> prefab;
            if (Engine.Prefabs.TryGetValue(path, out prefab)) return Engine.Asset(prefab());
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            // For other types, a missing resource yields a fresh empty instance here, where
            // Unity's Resources.Load returns null.
            if (type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset))
                return (Object)Activator.CreateInstance(type);
            return null;
        }
    }

    /// <summary>
    /// A bundle's art is missing: its assets are the prefabs that the host registers under the bundle's or
    /// the asset's name (Engine.Prefabs), else empty objects.
    /// </summary>
    public class AssetBundle : Object
    {
        public Object mainAsset { get { return Load(name); } }
        public Object Load(string name)
        {
            Func<GameObject> prefab;
            return Engine.Asset(Engine.Prefabs.TryGetValue(name, out prefab) ? prefab() : new GameObject(name));
        }
        public Object Load(string name, Type type) { return type == typeof(GameObject) || type == typeof(Object) ? Load(name) : (Object)Activator.CreateInstance(type); }
        public void Unload(bool all) { }
    }

    /// <summary>Reads http:// (HttpClient, in the background) and file:// or plain paths.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });
        volatile bool done;
        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
        public bool isDone { get { return done; } }
        /// <summary>
        /// Only 0 or 1 here; Unity reports the fraction downloaded while the request runs.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                Engine.BeginIO();
                Task.Run(async () =>
                {
                    try
                    {
                        HttpResponseMessage r = await client.GetAsync(url);
                        bytes = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                    catch (Exception e) { error = e.Message; }
                    done = true;
                    Engine.EndIO();
                });
            }
            else
            {
                string path = url.StartsWith("file://") ? url.Substring(7) : url;
                if (File.Exists(path)) bytes = File.ReadAllBytes(path);
                else error = "Couldn't open file " + path;
                done = true;
            }
        }

        /// <summary>The bundle's art is missing: a blank placeholder named after the file.</summary>
        public AssetBundle assetBundle
        {
            get { return error == null ? new AssetBundle { name = Path.GetFileNameWithoutExtension(url) } : null; }
        }
        public Texture2D texture { get { return new Texture2D(); } }
        public void Dispose() { }
    }
}
