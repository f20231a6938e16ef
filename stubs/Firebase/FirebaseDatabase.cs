// Stand-in for the Firebase Realtime Database, kept in memory.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database;

public class FirebaseDatabase
{
    public static FirebaseDatabase DefaultInstance = new();
    JObject root = new();

    public DatabaseReference GetReference(string path) => new DatabaseReference { parent = root, key = path };
}

public class DatabaseReference
{
    internal JObject parent;
    internal string key;

    /// <summary>
    /// Here a slash in path stays part of one key, while Firebase splits it into nested children.
    /// </summary>
    public DatabaseReference Child(string path) => new DatabaseReference { parent = (JObject)(parent[key] ??= new JObject()), key = path };

    public Task<DataSnapshot> GetValueAsync() => Task.FromResult(new DataSnapshot { json = parent[key]?.ToString(Formatting.None) });

    public Task SetValueAsync(object value) => SetRawJsonValueAsync(JsonConvert.SerializeObject(value));

    public Task SetRawJsonValueAsync(string json)
    {
        parent[key] = JToken.Parse(json);
        return Task.CompletedTask;
    }
}

public class DataSnapshot
{
    internal string json;
    public string GetRawJsonValue() => json;
}
