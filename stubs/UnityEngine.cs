// Stand-in for the Unity engine: only the types and members the plug-in and the example call.
// An AssetBundle here is a zip archive; each entry's name is an asset it holds.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class MonoBehaviour : Object { }

    public class AudioClip : Object { }

    public class AssetBundle
    {
        private HashSet<string> assetNames;

        public static AssetBundle LoadFromStream(Stream stream)
        {
            using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                return new AssetBundle { assetNames = archive.Entries.Select(e => e.FullName).ToHashSet() };
            }
        }

        public T LoadAsset<T>(string name) where T : Object, new()
        {
            return assetNames.Contains(name) ? new T { name = name } : null;
        }
    }
}
