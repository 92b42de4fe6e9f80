// Drives the game through the player's scenes as a player would: type, click, wait. The engine is
// one static world, so the tests run one at a time and each starts from a reset engine.
using System;
using System.IO;
using System.Linq;
using Example;
using StandIns;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class GameTest : IDisposable
    {
        protected static readonly TimeServer server = new TimeServer();
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Directory.CreateDirectory(DataPath);
            Host.Reset();
            Start();
        }

        // A new start of the player on the same data folder, as a second run; the cloud stand-ins
        // keep their accounts and data.
        protected void Start(string timeUrl = null)
        {
            Host.Reset(false);
            Player.Setup(DataPath, timeUrl ?? server.Url);
            Host.LoadScene(0);
            Host.Wait(1f);
        }

        protected static void Click(string name)
        {
            Assert.Null(Host.Click(name));
        }

        protected static void Type(string name, string text)
        {
            Assert.Null(Host.Type(name, text));
        }

        protected static string TextOf(string name)
        {
            return GameObject.Find(name).GetComponent<Text>().text;
        }

        protected static void SignUp(string email, string password = "secret1")
        {
            Type("Email", email);
            Type("Password", password);
            Click("SignUpButton");
            Host.Wait(0.5f);
        }

        // Signs up a new player whose cloud data held this money and level, and starts the game.
        protected static void Play(string email = "player@example.com", float money = 0f, int level = 0)
        {
            SignUp(email);
            onlyONE.instance.Moneyfromfirebase = money;
            onlyONE.instance.Levelfromfirebase = level;
            ClickPlay();
            Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }

        // Signs a player of an earlier run in and starts the game.
        protected static void SignInAndPlay(string email)
        {
            Type("Email", email);
            Type("Password", "secret1");
            Click("SignInButton");
            Host.Wait(0.5f);
            ClickPlay();
        }

        protected static void ClickPlay(float loading = 2f)
        {
            Click("PlayButton");
            Host.Wait(loading);
        }

        protected static void NoExceptions()
        {
            string[] errors = Host.TakeLog().Where(l => l.Contains("Exception")).ToArray();
            Assert.True(errors.Length == 0, string.Join("\n", errors));
        }

        public void Dispose()
        {
            Host.Reset();
            try
            {
                Directory.Delete(DataPath, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
