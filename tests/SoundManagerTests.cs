/*
 * Calls every SoundManager entry point against the game's real content and against a copy missing
 * one sound, reading the static music instances by reflection. The first test expects nothing
 * logged, each music call to leave a looping instance at full volume, and each stop to stop it.
 * The second expects Initialize to log one failure and each later call that cannot play or stop to
 * log its own name followed by failed, in call order.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Xunit;

namespace HumanityLastHope.Tests
{
    public class SoundManagerTests
    {
        [Fact]
        public void EverySoundPlaysAndEachMusicLoopsANewInstanceAndStops()
        {
            using (HumanityLastHope game = TestGame.Start())
            {
                SoundManager.PlayPlayerShot();
                SoundManager.PlayEnemyShot();
                SoundManager.PlayGameOver();
                SoundManager.PlayMenuOver();
                // Twenty explosions in a row check that repeated calls log nothing.
                for (int i = 0; i < 20; ++i)
                {
                    SoundManager.PlayExplosion();
                }

                // The title instance from the game's start is kept to compare after the next
                // PlayTitleMusic.
                SoundEffectInstance title = TestGame.Music("mTitleMusicInstance");
                SoundManager.PlayTitleMusic();
                SoundManager.PlayMainMusic();
                foreach (string name in new[] { "mTitleMusicInstance", "mMainMusicInstance" })
                {
                    Assert.Equal(SoundState.Playing, TestGame.Music(name).State);
                    Assert.True(TestGame.Music(name).IsLooped);
                    Assert.Equal(1.0f, TestGame.Music(name).Volume);
                }
                // PlayTitleMusic puts a new instance in place rather than restarting the old one.
                Assert.NotSame(title, TestGame.Music("mTitleMusicInstance"));

                SoundManager.StopTitleMusic();
                SoundManager.StopMainMusic();
                Assert.Equal(SoundState.Stopped, TestGame.Music("mTitleMusicInstance").State);
                Assert.Equal(SoundState.Stopped, TestGame.Music("mMainMusicInstance").State);

                // An empty output shows none of these calls logged a failure.
                Assert.Empty(TestGame.Output);
            }
        }

        [Fact]
        public void AMissingAssetStopsInitializeAndLaterCallsOnlyLog()
        {
            // the game's content without Sounds/GameOver, the third asset loaded
            string root = Path.Combine(AppContext.BaseDirectory, "Content");
            string partial = Path.Combine(AppContext.BaseDirectory, "PartialContent");
            // Every .xnb file under Content is copied with its folders kept, overwriting any copy
            // left by an earlier run.
            foreach (string file in Directory.GetFiles(root, "*.xnb", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(partial, Path.GetRelativePath(root, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy, true);
            }
            File.Delete(Path.Combine(partial, "Sounds", "GameOver.xnb"));

            using (HumanityLastHope game = TestGame.Start())
            {
                TestGame.ForgetSounds();
                TestGame.Output.Clear();

                // A content manager rooted at the partial copy makes Initialize meet the missing
                // GameOver asset.
                SoundManager.Initialize(new ContentManager(game.Services, "PartialContent"));
                Assert.StartsWith("SoundManager Initialization Failed", Assert.Single(TestGame.Output));
                TestGame.Output.Clear();

                // loaded before the missing asset
                SoundManager.PlayPlayerShot();
                SoundManager.PlayEnemyShot();
                // a Stop before its Play
                SoundManager.StopMainMusic();
                // GameOver and each sound loaded after it are expected to fail.
                SoundManager.PlayGameOver();
                SoundManager.PlayMenuOver();
                SoundManager.PlayExplosion();
                SoundManager.PlayMainMusic();
                SoundManager.PlayTitleMusic();
                // Stopping the title music is expected to fail as well, following the failed
                // PlayTitleMusic.
                SoundManager.StopTitleMusic();

                Assert.Equal(new[] { "StopMainMusic failed", "PlayGameOver failed", "PlayMenuOver failed", "PlayExplosion failed",
                    "PlayMainMusic failed", "PlayTitleMusic failed", "StopTitleMusic failed" }, TestGame.Output);
            }
        }
    }
}
