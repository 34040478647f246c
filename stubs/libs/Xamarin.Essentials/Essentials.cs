// Stand-in for the parts of Xamarin.Essentials that the app reaches and that the package's netstandard
// assembly leaves unimplemented: Preferences are kept in a JSON file, MediaPicker hands back a file of
// this machine (MediaPicker.NextFile), and Browser prints the address it would open.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        /// <summary>The file that holds the preferences.</summary>
        public static string FilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "preferences.json");

        static Dictionary<string, string> Load() =>
            File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

        public static string Get(string key, string defaultValue) => Load().TryGetValue(key, out var value) ? value : defaultValue;

        public static void Set(string key, string value)
        {
            var all = Load();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(all));
        }
    }

    public class FileResult
    {
        public FileResult(string fullPath) { FullPath = fullPath; }

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        /// <summary>The file that the next capture or pick hands back; null is the user cancelling.</summary>
        public static string NextFile { get; set; }

        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Take();

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Take();

        static Task<FileResult> Take()
        {
            var path = NextFile;
            NextFile = null;
            if (path == null)
                return Task.FromResult<FileResult>(null);
            if (!File.Exists(path))
                throw new FileNotFoundException("No such photo", path);
            return Task.FromResult(new FileResult(Path.GetFullPath(path)));
        }
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri)
        {
            Console.WriteLine("[browser] " + uri);
            return Task.FromResult(true);
        }
    }
}
