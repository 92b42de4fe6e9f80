// Stand-in for the Firebase SDK: app set-up, e-mail accounts (Auth) and the realtime database,
// kept as the service keeps them on its server: in one file, firebase.json, in the player's data
// folder; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase
{
    /// <summary>
    /// Works with no network: accounts and the database tree are kept in memory, read from
    /// firebase.json at the first use after a reset and rewritten whole after each new account or
    /// database write; every SDK call returns an already finished task, whereas the real SDK's
    /// tasks finish later.
    /// </summary>
    public enum DependencyStatus
    {
        Available
    }

    public class FirebaseException : Exception
    {
        public FirebaseException(string message) : base(message)
        {
        }
    }

    public class AppOptions
    {
        public string DatabaseUrl { get; set; }
    }

    public class FirebaseApp
    {
        public static FirebaseApp DefaultInstance { get; } = new FirebaseApp();

        public AppOptions Options { get; } = new AppOptions();

        // The URL last given to FirebaseEditorExtensions.SetEditorDatabaseUrl.
        public string EditorDatabaseUrl { get; internal set; }

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            // Always Available at once; the real call checks the device's dependencies.
            return Task.FromResult(DependencyStatus.Available);
        }

        private static readonly object fileGate = new object();
        private static bool loaded;

        private static string FilePath
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, "firebase.json"); }
        }

        // Forgets the accounts, the signed-in user, the StateChanged subscribers, the database and
        // the recorded URLs, as a new process would; the next call reads the data folder's file.
        public static void Reset()
        {
            DefaultInstance.Options.DatabaseUrl = null;
            DefaultInstance.EditorDatabaseUrl = null;
            lock (fileGate)
            {
                Auth.FirebaseAuth.DefaultInstance.Clear();
                Database.FirebaseDatabase.DefaultInstance.Clear();
                loaded = false;
            }
        }

        // Reads the file at the first call after a reset.
        internal static void Load()
        {
            lock (fileGate)
            {
                if (loaded)
                {
                    return;
                }
                loaded = true;
                if (!File.Exists(FilePath))
                {
                    return;
                }
                using (JsonDocument file = JsonDocument.Parse(File.ReadAllText(FilePath)))
                {
                    foreach (JsonProperty account in file.RootElement.GetProperty("accounts").EnumerateObject())
                    {
                        Auth.FirebaseAuth.DefaultInstance.Add(account.Name, account.Value.GetProperty("password").GetString(), account.Value.GetProperty("userId").GetString());
                    }
                    Database.FirebaseDatabase.DefaultInstance.Set(new string[0], Read(file.RootElement.GetProperty("database")));
                }
            }
        }

        // Writes the accounts and the whole database after a change.
        internal static void Save()
        {
            lock (fileGate)
            {
                var file = new Dictionary<string, object>
                {
                    ["accounts"] = Auth.FirebaseAuth.DefaultInstance.Accounts(),
                    ["database"] = Database.FirebaseDatabase.DefaultInstance.Get(new string[0]),
                };
                Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(file));
            }
        }

        // Numbers come back as the service returns them: whole ones as long, others as double.
        private static object Read(JsonElement value)
        {
            switch (value.ValueKind)
            {
                case JsonValueKind.Object:
                    return value.EnumerateObject().ToDictionary(p => p.Name, p => Read(p.Value));
                case JsonValueKind.Number:
                    return value.TryGetInt64(out long whole) ? whole : (object)value.GetDouble();
                case JsonValueKind.String:
                    return value.GetString();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return value.GetBoolean();
                default:
                    return null;
            }
        }

        // A new start of the app: the accounts and the database stay, nobody is signed in.
        public static void Restart()
        {
            Auth.FirebaseAuth.DefaultInstance.Restart();
        }
    }
}

namespace Firebase.Unity.Editor
{
    public static class FirebaseEditorExtensions
    {
        public static void SetEditorDatabaseUrl(FirebaseApp app, string url)
        {
            app.EditorDatabaseUrl = url;
        }

        public static void SetEditorDatabaseUrl(FirebaseApp app, Uri url)
        {
            app.EditorDatabaseUrl = url == null ? null : url.ToString();
        }
    }
}

namespace Firebase.Auth
{
    public class FirebaseUser
    {
        internal FirebaseUser(string userId, string email)
        {
            UserId = userId;
            Email = email;
        }

        public string UserId { get; }

        public string Email { get; }
    }

    public class FirebaseAuth
    {
        private sealed class Account
        {
            public string Password;
            public FirebaseUser User;
        }

        private readonly object gate = new object();
        private const string MissingEmail = "An email address must be provided.";
        private readonly Dictionary<string, Account> accounts =
            new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private FirebaseUser currentUser;

        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public event EventHandler StateChanged;

        public FirebaseUser CurrentUser
        {
            get
            {
                lock (gate)
                {
                    return currentUser;
                }
            }
        }

        public Task<FirebaseUser> CreateUserWithEmailAndPasswordAsync(string email, string password)
        {
            email = email ?? "";
            password = password ?? "";
            FirebaseUser user;
            FirebaseApp.Load();
            lock (gate)
            {
                // Only an empty address is refused; the real service also rejects an address that
                // is badly formatted.
                if (email.Length == 0)
                {
                    return Fail(MissingEmail);
                }
                if (accounts.ContainsKey(email))
                {
                    return Fail("The email address is already in use by another account.");
                }
                if (password.Length < 6)
                {
                    return Fail("The given password is invalid. Password should be at least 6 characters.");
                }
                user = Add(email, password, Guid.NewGuid().ToString("N"));
            }
            FirebaseApp.Save();
            SignIn(user);
            return Task.FromResult(user);
        }

        public Task<FirebaseUser> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            email = email ?? "";
            password = password ?? "";
            Account account;
            FirebaseApp.Load();
            lock (gate)
            {
                if (email.Length == 0)
                {
                    return Fail(MissingEmail);
                }
                if (!accounts.TryGetValue(email, out account))
                {
                    return Fail("There is no user record corresponding to this identifier. The user may have been deleted.");
                }
                if (account.Password != password)
                {
                    return Fail("The password is invalid or the user does not have a password.");
                }
            }
            SignIn(account.User);
            return Task.FromResult(account.User);
        }

        internal FirebaseUser Add(string email, string password, string userId)
        {
            lock (gate)
            {
                var user = new FirebaseUser(userId, email);
                accounts[email] = new Account { Password = password, User = user };
                return user;
            }
        }

        internal Dictionary<string, object> Accounts()
        {
            lock (gate)
            {
                return accounts.ToDictionary(a => a.Key, a => (object)new Dictionary<string, string> { ["password"] = a.Value.Password, ["userId"] = a.Value.User.UserId });
            }
        }

        internal void Clear()
        {
            lock (gate)
            {
                accounts.Clear();
                Restart();
            }
        }

        // A new start of the app: nobody is signed in, the accounts stay.
        internal void Restart()
        {
            lock (gate)
            {
                currentUser = null;
                StateChanged = null;
            }
        }

        // Makes the user current and raises StateChanged, on the caller's thread, if that changes
        // the user.
        private void SignIn(FirebaseUser user)
        {
            EventHandler handler;
            lock (gate)
            {
                if (currentUser == user)
                {
                    return;
                }
                currentUser = user;
                handler = StateChanged;
            }
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private static Task<FirebaseUser> Fail(string message)
        {
            var source = new TaskCompletionSource<FirebaseUser>();
            source.SetException(new FirebaseException(message));
            return source.Task;
        }
    }
}

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        // The whole tree: a node is a Dictionary<string, object> of children, a leaf is the value set.
        private readonly object gate = new object();
        private Dictionary<string, object> root = new Dictionary<string, object>();

        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(this, new string[0]); }
        }

        internal void Clear()
        {
            lock (gate)
            {
                root = new Dictionary<string, object>();
            }
        }

        internal void Set(string[] path, object value)
        {
            lock (gate)
            {
                if (path.Length == 0)
                {
                    root = Copy(value) as Dictionary<string, object> ?? new Dictionary<string, object>();
                    return;
                }
                Dictionary<string, object> node = root;
                for (int i = 0; i < path.Length - 1; i++)
                {
                    object child;
                    var next = node.TryGetValue(path[i], out child) ? child as Dictionary<string, object> : null;
                    if (next == null)
                    {
                        next = new Dictionary<string, object>();
                        node[path[i]] = next;
                    }
                    node = next;
                }
                string key = path[path.Length - 1];
                if (value == null)
                {
                    // Removing the last child leaves an empty node behind, so the parent then
                    // reads as an empty dictionary; the real database drops empty nodes and gives
                    // null there.
                    node.Remove(key);
                }
                else
                {
                    node[key] = Copy(value);
                }
            }
        }

        // Returns a copy of what is at the path (null when nothing is there).
        internal object Get(string[] path)
        {
            lock (gate)
            {
                object current = root;
                foreach (string key in path)
                {
                    var node = current as Dictionary<string, object>;
                    if (node == null || !node.TryGetValue(key, out current))
                    {
                        return null;
                    }
                }
                return Copy(current);
            }
        }

        private static object Copy(object value)
        {
            var node = value as Dictionary<string, object>;
            if (node == null)
            {
                return value;
            }
            var copy = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> pair in node)
            {
                copy[pair.Key] = Copy(pair.Value);
            }
            return copy;
        }
    }

    public class DatabaseReference
    {
        private readonly FirebaseDatabase database;
        private readonly string[] path;

        internal DatabaseReference(FirebaseDatabase database, string[] path)
        {
            this.database = database;
            this.path = path;
        }

        public DatabaseReference Child(string pathString)
        {
            var longer = new List<string>(path);
            // Keys are not checked; the real SDK throws for a path holding characters such as '.',
            // '#', '$', '[' or ']'.
            longer.AddRange(pathString.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            return new DatabaseReference(database, longer.ToArray());
        }

        public Task SetValueAsync(object value)
        {
            FirebaseApp.Load();
            database.Set(path, value);
            FirebaseApp.Save();
            return Task.CompletedTask;
        }

        public Task<DataSnapshot> GetValueAsync()
        {
            FirebaseApp.Load();
            return Task.FromResult(new DataSnapshot(database.Get(path)));
        }
    }

    public class DataSnapshot
    {
        internal DataSnapshot(object value)
        {
            Value = value;
        }

        // A leaf's value, a Dictionary<string, object> for a node with children, null when missing.
        public object Value { get; }

        public long ChildrenCount
        {
            get
            {
                var node = Value as Dictionary<string, object>;
                return node == null ? 0 : node.Count;
            }
        }

        public DataSnapshot Child(string path)
        {
            object current = Value;
            foreach (string key in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var node = current as Dictionary<string, object>;
                if (node == null || !node.TryGetValue(key, out current))
                {
                    return new DataSnapshot(null);
                }
            }
            return new DataSnapshot(current);
        }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        // The continuation runs on the main thread at the next frame, as the SDK's dispatcher runs
        // it; an exception it throws faults the returned task.
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            var done = new TaskCompletionSource<bool>();
            task.ContinueWith(t => UnityEngine.World.posted.Enqueue(() =>
            {
                try
                {
                    continuation(t);
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }), TaskContinuationOptions.ExecuteSynchronously);
            return done.Task;
        }
    }
}
