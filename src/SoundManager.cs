/*
 * Holds the game's sound effects and its two music tracks in static fields, so any class can
 * trigger audio without an instance. Initialize must run before any Play method, because the
 * fields start null and are filled only there. Every Play and Stop call wraps its work in
 * try/catch and writes a debug message on failure, so missing or unloaded audio plays silently
 * instead of stopping the game. Effects are fire-and-forget, while each music track keeps a
 * looping instance that the matching Stop method ends.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System.Diagnostics;

namespace HumanityLastHope
{
    public static class SoundManager
    {
        private static SoundEffect mPlayerShot = null;
        private static SoundEffect mpEnemyShot = null;
        private static List<SoundEffect> mpExplosions = new List<SoundEffect>();
        private static SoundEffect mGameOver = null;

        private static SoundEffect mMainMusic = null;
        private static SoundEffect mTitleMusic = null;

        private static SoundEffect mMenuOver = null;

        private static SoundEffectInstance mMainMusicInstance = null;
        private static SoundEffectInstance mTitleMusicInstance = null;

        /// <summary>
        /// Number of explosion variants; it sets both which assets are loaded (Explosion1 to
        /// Explosion4) and the range of the random pick.
        /// </summary>
        private static int miExplosionCount = 4;

        private static Random mRand = new Random();

        public static void Initialize(ContentManager _content )
        {
            // All loads share one try block, so a failing load skips every load after it, leaving
            // those fields null or the explosion list short. The exception is only written to
            // debug output.
            try
            {
                // load sound effects
                mPlayerShot = _content.Load<SoundEffect>("Sounds/Shot1");
                mpEnemyShot = _content.Load<SoundEffect>("Sounds/Shot2");
                mGameOver = _content.Load<SoundEffect>("Sounds/GameOver");
                mMenuOver = _content.Load<SoundEffect>("Sounds/MenuOver");
                for (int i = 1; i <= miExplosionCount; ++i)
                {
                    mpExplosions.Add(_content.Load<SoundEffect>("Sounds/Explosion" + i.ToString()));
                }

                // load music
                mMainMusic = _content.Load<SoundEffect>("Music/MainMusic");
                mTitleMusic = _content.Load<SoundEffect>("Music/TitleMusic");
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.Write("SoundManager Initialization Failed" + e.Message);
            }

        }

        // Unit Sounds
        #region Unit Sounds

        // play explosion sound
        public static void PlayExplosion()
        {
            try
            {
                // Random.Next excludes its upper bound, so the index is 0 to 3. If fewer
                // explosions loaded, an index past the end throws and is caught here.
                mpExplosions[mRand.Next(0, miExplosionCount)].Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayExplosion failed");
            }
        }

        public static void PlayPlayerShot()
        {
            try
            {
                // If the effect never loaded, the null reference throws and lands in the catch, so
                // the shot is silent.
                mPlayerShot.Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayPlayerShot failed");
            }
        }

        public static void PlayMenuOver()
        {
            try
            {
                mMenuOver.Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayMenuOver failed");
            }
        }

        public static void PlayEnemyShot()
        {
            try
            {
                mpEnemyShot.Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayEnemyShot failed");
            }
        }

        public static void PlayGameOver()
        {
            try
            {
                // Volume 1, pitch 0 and pan 0: full volume, no pitch shift, centred.
                mGameOver.Play(1, 0, 0);
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayGameOver failed");
            }

        }
        #endregion

        #region Music

        public static void PlayMainMusic()
        {
            try
            {
                // Each call makes a new looping instance and replaces the field, so StopMainMusic
                // acts only on the instance from the latest call.
                mMainMusicInstance = mMainMusic.CreateInstance();
                mMainMusicInstance.Volume = 1.0f;
                mMainMusicInstance.IsLooped = true;
                mMainMusicInstance.Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayMainMusic failed");
            }
        }

        public static void StopMainMusic()
        {
            try
            {
                // Stop(true) ends playback immediately. Called before PlayMainMusic, the null
                // field throws and the catch logs it.
                mMainMusicInstance.Stop(true);
            }
            catch
            {
                System.Diagnostics.Debug.Write("StopMainMusic failed");
            }

        }

        public static void PlayTitleMusic()
        {
            try
            {
                // Works like PlayMainMusic: a new looping instance each call, and only the latest
                // one is reachable by StopTitleMusic.
                mTitleMusicInstance = mTitleMusic.CreateInstance();
                mTitleMusicInstance.Volume = 1.0f;
                mTitleMusicInstance.IsLooped = true;
                mTitleMusicInstance.Play();
            }
            catch
            {
                System.Diagnostics.Debug.Write("PlayTitleMusic failed");
            }
        }

        public static void StopTitleMusic()
        {
            try
            {
                mTitleMusicInstance.Stop(true);
            }
            catch
            {
                System.Diagnostics.Debug.Write("StopTitleMusic failed");
            }

        }
        #endregion
    }
}
