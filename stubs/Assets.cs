/*
 * Stand-in for the Unity engine's assets and saved settings that the game's scripts call:
 * Resources (reads the Resources folder shipped beside the game), Texture, TextAsset, AudioClip,
 * AudioSource (the speaker: it prints the name of each clip it plays) and PlayerPrefs (kept in a
 * plain text file, one "key<TAB>int|string<TAB>value" line each).
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public enum AudioRolloffMode
    {
        Linear
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public AudioRolloffMode rolloffMode;
        public float minDistance;
        public float maxDistance;

        public void Play()
        {
            if (clip && !mute) Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // The assets loaded and not given back yet.
        public static readonly HashSet<Object> loaded = new HashSet<Object>();

        // A PNG gives a Texture with the size from its header, .xml a TextAsset, .wav an AudioClip.
        public static Object Load(string path)
        {
            string file = Path.Combine(root, path);
            Object asset = null;
            if (File.Exists(file + ".png"))
            {
                byte[] header = new byte[24];
                using (FileStream stream = File.OpenRead(file + ".png")) stream.ReadExactly(header);
                asset = new Texture { width = BigEndian(header, 16), height = BigEndian(header, 20) };
            }
            else if (File.Exists(file + ".xml")) asset = new TextAsset { text = File.ReadAllText(file + ".xml") };
            else if (File.Exists(file + ".wav")) asset = new AudioClip();
            if (asset == null) return null;
            asset.name = Path.GetFileName(path);
            loaded.Add(asset);
            return asset;
        }

        static int BigEndian(byte[] b, int at) => (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];

        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload != null) loaded.Remove(assetToUnload);
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class PlayerPrefs
    {
        static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "wordgame", "playerprefs.txt");
        static Dictionary<string, object> values;

        // Where the settings are kept; setting it reads that file.
        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, object>();
            if (!File.Exists(file)) return values;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] part = line.Split('\t', 3);
                if (part.Length == 3) values[part[0]] = part[1] == "int" ? int.Parse(part[2]) : part[2];
            }
            return values;
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);

        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;

        public static string GetString(string key) => Values().TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => Values()[key] = value;

        public static void SetString(string key, string value) => Values()[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            var lines = new List<string>();
            foreach (var pair in Values()) lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }
}
