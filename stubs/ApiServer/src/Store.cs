// Stand-in for the vendor's web service (not to be had here), written for this program.
// The data folder: <Name>.json for each property of StoreData, and files/<id>.cell for the cell files.
// A folder without Users.json is filled from the seed file first.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace ApiServer
{
    public class Store
    {
        private readonly string _folder;
        private readonly string _filesFolder;
        private readonly object _lock = new object();
        private StoreData _data;

        public Store(string folder, string seedPath)
        {
            _folder = Path.GetFullPath(folder);
            _filesFolder = Path.Combine(_folder, "files");
            Directory.CreateDirectory(_filesFolder);
            if (!File.Exists(Path.Combine(_folder, "Users.json")))
            {
                var seed = JsonConvert.DeserializeObject<SeedData>(File.ReadAllText(seedPath, Encoding.UTF8));
                foreach (var file in seed.Files)
                {
                    File.WriteAllBytes(GetFilePath(file.Key), Convert.FromBase64String(file.Value));
                }
                _data = seed;
                Save();
            }
            _data = Load();
        }

        public string Folder
        {
            get { return _folder; }
        }

        public T Read<T>(Func<StoreData, T> read)
        {
            lock (_lock)
            {
                return read(_data);
            }
        }

        /// <summary>Runs the change and saves the lists, unless the change throws.</summary>
        public T Write<T>(Func<StoreData, T> change)
        {
            lock (_lock)
            {
                var result = change(_data);
                Save();
                return result;
            }
        }

        public bool FileExists(long id)
        {
            return File.Exists(GetFilePath(id));
        }

        /// <summary>The file's bytes, or null when there is no such file.</summary>
        public byte[] ReadFile(long id)
        {
            lock (_lock)
            {
                var path = GetFilePath(id);
                return File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
        }

        public void WriteFile(long id, byte[] content)
        {
            lock (_lock)
            {
                File.WriteAllBytes(GetFilePath(id), content);
            }
        }

        public void DeleteFile(long id)
        {
            lock (_lock)
            {
                File.Delete(GetFilePath(id));
            }
        }

        /// <summary>A new file holding a copy of another; its id. Call it inside Write, which saves the id counter.</summary>
        public long CopyFile(long sourceId)
        {
            lock (_lock)
            {
                var id = ++_data.LastId;
                File.Copy(GetFilePath(sourceId), GetFilePath(id));
                return id;
            }
        }

        private string GetFilePath(long id)
        {
            return Path.Combine(_filesFolder, id + ".cell");
        }

        private StoreData Load()
        {
            var data = new StoreData();
            foreach (var property in typeof(StoreData).GetProperties())
            {
                var path = Path.Combine(_folder, property.Name + ".json");
                if (File.Exists(path))
                {
                    property.SetValue(data, JsonConvert.DeserializeObject(File.ReadAllText(path, Encoding.UTF8), property.PropertyType));
                }
            }
            return data;
        }

        private void Save()
        {
            foreach (var property in typeof(StoreData).GetProperties())
            {
                var path = Path.Combine(_folder, property.Name + ".json");
                File.WriteAllText(path + ".tmp", JsonConvert.SerializeObject(property.GetValue(_data), Formatting.Indented), Encoding.UTF8);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                File.Move(path + ".tmp", path);
            }
        }
    }
}
