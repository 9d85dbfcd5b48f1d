using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

// One game window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HumanityLastHope.Tests
{
    /// <summary>
    /// Starts the real game for a test, holds keys, steps its Update by a set game time and
    /// records what the game writes to the debug output.
    /// </summary>
    static class TestGame
    {
        public static List<string> Output = new List<string>();

        class Recorder : TraceListener
        {
            public override void Write(string _szMessage)
            {
                Output.Add(_szMessage);
            }

            public override void WriteLine(string _szMessage)
            {
                Output.Add(_szMessage);
            }
        }

        static TestGame()
        {
            Trace.Listeners.Add(new Recorder());
        }

        /// <summary>
        /// Creates the game and runs its first frame, which loads the content.
        /// </summary>
        public static HumanityLastHope Start()
        {
            ForgetSounds();
            Output.Clear();

            // A disposed game shuts the audio down, and MonoGame starts it once a process.
            FieldInfo state = typeof(SoundEffect).GetField("_systemState", BindingFlags.NonPublic | BindingFlags.Static);
            state.SetValue(null, Enum.Parse(state.FieldType, "NotInitialized"));

            HumanityLastHope game = new HumanityLastHope();
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// SoundManager is static: it forgets every sound and instance, as in a new process.
        /// </summary>
        public static void ForgetSounds()
        {
            foreach (FieldInfo field in typeof(SoundManager).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                if (field.FieldType == typeof(SoundEffect) || field.FieldType == typeof(SoundEffectInstance))
                {
                    field.SetValue(null, null);
                }
            }
            Field<List<SoundEffect>>(typeof(SoundManager), "mpExplosions").Clear();
        }

        public static void Hold(params Keys[] _keys)
        {
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new List<Keys>(_keys) });
        }

        /// <summary>
        /// Runs the game's own Update with the given elapsed game time.
        /// </summary>
        public static void Step(Game _game, double _fSeconds)
        {
            typeof(Game).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_game, new object[] { Time(_fSeconds) });
        }

        public static GameTime Time(double _fSeconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(_fSeconds));
        }

        public static SoundEffectInstance Music(string _szName)
        {
            return Field<SoundEffectInstance>(typeof(SoundManager), _szName);
        }

        /// <summary>
        /// A private field of an object, or a static one of a type.
        /// </summary>
        public static T Field<T>(object _owner, string _szName)
        {
            Type type = _owner as Type ?? _owner.GetType();
            FieldInfo field = type.GetField(_szName, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            return (T)field.GetValue(field.IsStatic ? null : _owner);
        }
    }
}
