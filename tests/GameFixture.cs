using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Ideia.Tests
{
    /// <summary>
    /// MonoGame allows one Game per process, and its GL calls only on the thread that made it, so
    /// the tests that need the GraphicsDevice share one Game1 and run on that thread.
    /// </summary>
    public class GameFixture : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        internal TestGame Game;

        public GameFixture()
        {
            new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true }.Start();
            Run(() => { Game = new TestGame(); Game.RunOneFrame(); });
        }

        public void Run(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() => { try { action(); } catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); } done.Set(); });
                done.Wait();
            }
            error?.Throw();
        }

        public void Dispose()
        {
            Run(() => Game.Dispose());
            work.CompleteAdding();
        }

        /// <summary>The game's classes keep their state private; the tests read it and add nothing to them.</summary>
        internal static FieldInfo Field<TOwner>(string name)
        {
            return typeof(TOwner).GetField(name, Private);
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }

    /// <summary>Game1 stepped with a made-up elapsed time and keys held on MonoGame's own keyboard.</summary>
    class TestGame : Game1
    {
        static readonly List<Keys> keyboard = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        double total;

        public void Step(double elapsedSeconds, params Keys[] held)
        {
            keyboard.Clear();
            keyboard.AddRange(held);
            total += elapsedSeconds;
            var time = new GameTime(TimeSpan.FromSeconds(total), TimeSpan.FromSeconds(elapsedSeconds));
            Update(time);
            Draw(time);
        }

        /// <summary>Back to the menu, whatever an earlier test left, then JUMP (selected at the start).</summary>
        public void StartJump()
        {
            GameFixture.Field<Game1>("enterGame").SetValue(this, false);
            Step(0.01);
            Step(0.01, Keys.Enter);
        }

        public T Get<T>(string name)
        {
            return (T)GameFixture.Field<Game1>(name).GetValue(this);
        }
    }
}
