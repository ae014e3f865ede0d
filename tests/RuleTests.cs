/*
 * Runs the game once inside the test process through the PaidGameRun fixture, with the console
 * redirected and the store's PaymentsAccepted switch on. The paid No Ads path is checked against
 * the captured output. The other tests use what the run left in the process: the scene's objects,
 * Application.identifier and the temporary HOME. They test the first tiles of the track,
 * encryption, the JSON and binary savers and a tween group. The InProcess collection keeps these
 * tests from running in parallel with others, because the fixture changes process-wide state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using Valratra.Games.ZigZag;
using Valratra.Utils;
using Xunit;

namespace ZigZag.Tests
{
    /// <summary>
    /// The game run inside the test process, where the test's own call can make the store accept
    /// a payment.
    /// </summary>
    public class PaidGameRun
    {
        /// <summary>
        /// Everything the run printed, which splits into screens at "--" lines as in HostTests.
        /// </summary>
        public readonly string Output;

        public PaidGameRun()
        {
            // The saves of every test in this process go to a folder of their own.
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory().FullName);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // The switch is on only while Main runs. It is reset in finally even if Main throws,
            // so later code sees the store decline again.
            UnityPurchasing.PaymentsAccepted = true;
            try
            {
                // One second of waiting, then the No Ads purchase, so screen 2 is the one after
                // the payment.
                Console.SetIn(new StringReader("wait 1\nclick NoAds\n"));
                Console.SetOut(output);
                ZigZag.Example.Program.Main(new[] { "ZigZag", "--seed", "1" });
            }
            finally
            {
                UnityPurchasing.PaymentsAccepted = false;
                Console.SetOut(console);
            }
            Output = output.ToString();
        }
    }

    /// <summary>
    /// The fixture sets HOME, the console and a static store switch for the whole process, so tests
    /// in this collection must not run alongside others.
    /// </summary>
    [CollectionDefinition("In process", DisableParallelization = true)]
    public class InProcess
    {
    }

    [Collection("In process")]
    public class RuleTests : IClassFixture<PaidGameRun>
    {
        readonly PaidGameRun _run;

        public RuleTests(PaidGameRun run)
        {
            _run = run;
        }

        public class Record
        {
            public int Number;
            public List<bool> Flags = new List<bool>();
        }

        [Fact]
        public void PaidNoAdsIsValidatedAndHidesTheBanner()
        {
            string[] screens = _run.Output.Split("--\n");
            Assert.Contains("[ads] banner shown", screens[0]);
            Assert.Contains("[store] payment for com.valratra.games.zigzag.noads accepted", screens[2]);
            Assert.Contains("[ads] banner hidden", screens[2]);
        }

        [Fact]
        public void TheFirstFourTilesHaveNoGemNorObstacle()
        {
            List<PathElement> start = new List<PathElement>();
            // Tiles left by the fixture's run are searched, and the first four are the ones below
            // x 3.5.
            foreach (PathElement tile in UnityEngine.Object.FindObjectsOfType<PathElement>())
                if (tile.transform.position.x < 3.5f)
                    start.Add(tile);
            Assert.Equal(4, start.Count);
            Assert.All(start, tile => Assert.False(tile.HasGem));
            Assert.All(start, tile => Assert.Empty(tile.GetComponentsInChildren<Obstacle>()));
        }

        [Fact]
        public void EncryptionRoundTripsAndAnotherKeyCannotRead()
        {
            string cipher = EncryptionHelper.Encrypt("{\"Gems\":12}");
            Assert.DoesNotContain("Gems", cipher);
            Assert.Equal("{\"Gems\":12}", EncryptionHelper.Decrypt(cipher));

            using (Aes aes = Aes.Create())
            {
                // Encrypts the same text with AES under a key and IV derived from another
                // password, then requires that Decrypt does not give the text back. A padding
                // failure surfaces as CryptographicException and counts as unreadable.
                Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes("ANOTHER_KEY", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                byte[] clear = Encoding.Unicode.GetBytes("{\"Gems\":12}");
                string otherCipher = Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(clear, 0, clear.Length));
                string read;
                try
                {
                    read = EncryptionHelper.Decrypt(otherCipher);
                }
                catch (CryptographicException)
                {
                    read = null;
                }
                Assert.NotEqual("{\"Gems\":12}", read);
            }
        }

        [Fact]
        public void JsonSerializationSavesEncryptedLoadsAndDeletes()
        {
            // The initializer adds true and false to the list the field already holds. The saved
            // text sits under the key Application.identifier and must not show the field name.
            JsonSerialization.SaveJSON(new Record { Number = 7, Flags = { true, false } });
            Assert.DoesNotContain("Number", PlayerPrefs.GetString(Application.identifier));
            Record loaded = JsonSerialization.LoadJSON<Record>();
            Assert.Equal(7, loaded.Number);
            Assert.Equal(new[] { true, false }, loaded.Flags);

            JsonSerialization.DeleteJSON();
            // After DeleteJSON, LoadJSON still returns an object, with Number at its default of 0;
            // a null would fail here with NullReferenceException.
            Assert.Equal(0, JsonSerialization.LoadJSON<Record>().Number);
        }

        [Fact]
        public void BinarySerializationSavesLoadsSurvivesBadTextAndDeletes()
        {
            // The file lies under the persistent data path, which is inside the fixture's
            // temporary HOME.
            string path = Application.persistentDataPath + "/playerInfo.dat";
            BinarySerialization.SaveBinary(new Record { Number = 3 });
            Assert.Equal(3, BinarySerialization.LoadBinary<Record>().Number);

            // Text that is not valid data gives a default record instead of an exception.
            File.WriteAllText(path, "{not json");
            Assert.Equal(0, BinarySerialization.LoadBinary<Record>().Number);

            BinarySerialization.SaveBinary(new Record { Number = 3 });
            BinarySerialization.DeleteBinaryFile();
            Assert.False(File.Exists(path));
            Assert.Equal(0, BinarySerialization.LoadBinary<Record>().Number);
        }

        [Fact]
        public void ATweenGroupCallsBackOnceAllItsTweensFinish()
        {
            GameObject target = new GameObject("Tweened");
            target.SetActive(false);
            TweenerAnimator animator = target.AddComponent<TweenerAnimator>();
            // Two PANEL_OPEN tweens, of 0.1 and 0.3 seconds, each scaling from 1 to 2.
            Scale(target, 0.1f);
            Scale(target, 0.3f);
            target.SetActive(true);

            int finished = 0;
            animator.Play(TweenerTags.PANEL_OPEN, () => finished++);
            // After 12 frames only the 0.1-second tween has finished, so the group callback has
            // not run. After 24 frames both have finished, the callback has run once and the scale
            // is 2.
            Frames(0.2f);
            Assert.Equal(0, finished);
            Frames(0.2f);
            Assert.Equal(1, finished);
            Assert.Equal(2f, target.transform.localScale.x);

            int emptyFinished = 0;
            animator.Play(TweenerTags.PANEL_CLOSE, () => emptyFinished++);
            Assert.Equal(1, emptyFinished);

            int unregisteredFinished = 0;
            // Reset is called on a tag that no tween here carries, and Play of that tag still
            // calls back at once.
            animator.Reset(TweenerTags.PLAY_ON_ENABLE);
            animator.Play(TweenerTags.PLAY_ON_ENABLE, () => unregisteredFinished++);
            Assert.Equal(1, unregisteredFinished);

            int replayedFinished = 0;
            // Playing the group again 6 frames in and then letting it finish runs only one of the
            // two callbacks.
            animator.Play(TweenerTags.PANEL_OPEN, () => replayedFinished++);
            Frames(0.1f);
            animator.Play(TweenerTags.PANEL_OPEN, () => replayedFinished++);
            Frames(0.4f);
            Assert.Equal(1, replayedFinished);
        }

        /// <summary>
        /// Sets the tween's private fields by reflection. _from and _to are declared on
        /// TweenerScale, while _duration and _animationCurve are on the base Tweener, so the field
        /// name picks the type. The curve is linear from 0 to 1.
        /// </summary>
        static void Scale(GameObject target, float duration)
        {
            TweenerScale tween = target.AddComponent<TweenerScale>();
            tween.Tag = TweenerTags.PANEL_OPEN;
            foreach ((string field, object value) in new (string, object)[] { ("_duration", duration), ("_animationCurve", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1))), ("_from", Vector3.one), ("_to", Vector3.one * 2) })
            {
                Type type = field.StartsWith("_f") || field.StartsWith("_t") ? typeof(TweenerScale) : typeof(Tweener);
                type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tween, value);
            }
        }

        /// <summary>
        /// Steps the engine at 60 frames a second, so 0.2 seconds rounds to 12 frames.
        /// </summary>
        static void Frames(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
                Engine.Step(1f / 60f);
        }
    }
}
