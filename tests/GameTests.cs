/*
 * Starts the real game through TestGame, holds keys, steps Update by chosen game times and reads
 * private state and SoundManager's music by reflection. The tests cover the opening title screen,
 * menu movement with its repeat delay and its two ends, and what Space does on each menu item.
 */
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace HumanityLastHope.Tests
{
    public class GameTests
    {
        [Fact]
        public void StartsOnTheTitleScreenWithTheTitleMusicLooping()
        {
            using (HumanityLastHope game = TestGame.Start())
            {
                game.RunOneFrame();

                // The back buffer takes the 1024 by 768 size the game's constructor asks for.
                Assert.Equal(1024, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(768, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.Equal("TitleScreen", TestGame.Field<object>(game, "mGameState").ToString());
                Assert.Equal(SoundState.Playing, TestGame.Music("mTitleMusicInstance").State);
                Assert.True(TestGame.Music("mTitleMusicInstance").IsLooped);
                // No sound call logged a failure while content loaded and the title music started.
                Assert.Empty(TestGame.Output);
            }
        }

        [Fact]
        public void UpAndDownMoveOnceATenthOfASecondAndStopAtEitherEnd()
        {
            using (HumanityLastHope game = TestGame.Start())
            {
                object menu = TestGame.Field<object>(game, "mMenuManager");
                // With the sounds forgotten, each PlayMenuOver logs once: that counts the menu sound.
                TestGame.ForgetSounds();
                TestGame.Output.Clear();

                TestGame.Hold(Keys.Down);
                // Down from item 0 for 0.12 seconds, more than a tenth, moves to item 1, the Exit
                // item.
                TestGame.Step(game, 0.12);
                Assert.Equal(1, TestGame.Field<int>(menu, "miCurrentSelection"));

                TestGame.Hold(Keys.Up);
                // The first 0.06 second Up step alone does not move; together with the next step
                // it reaches 0.12 and moves to item 0.
                TestGame.Step(game, 0.06);
                Assert.Equal(1, TestGame.Field<int>(menu, "miCurrentSelection"));
                TestGame.Step(game, 0.06);
                Assert.Equal(0, TestGame.Field<int>(menu, "miCurrentSelection"));
                // At the top, a further 0.12 seconds of Up keeps the selection at 0, and at the
                // bottom Down likewise stays at 1.
                TestGame.Step(game, 0.12);
                Assert.Equal(0, TestGame.Field<int>(menu, "miCurrentSelection"));

                TestGame.Hold(Keys.Down);
                TestGame.Step(game, 0.12);
                TestGame.Step(game, 0.12);
                Assert.Equal(1, TestGame.Field<int>(menu, "miCurrentSelection"));

                // Three moves are expected, down, up and down; the steps held against either end
                // play no menu sound.
                Assert.Equal(3, TestGame.Output.Count(s => s == "PlayMenuOver failed"));
            }
        }

        [Fact]
        public void SpaceOnStartGameSwapsTheMusicAndLeavesTheMenu()
        {
            using (HumanityLastHope game = TestGame.Start())
            {
                TestGame.Hold(Keys.Space);
                // Space on the initial selection, item 0, picks Start Game, and a 0.02 second step
                // is enough for it.
                TestGame.Step(game, 0.02);

                Assert.Equal(SoundState.Stopped, TestGame.Music("mTitleMusicInstance").State);
                SoundEffectInstance main = TestGame.Music("mMainMusicInstance");
                Assert.Equal(SoundState.Playing, main.State);
                Assert.True(main.IsLooped);
                Assert.Equal("Playing", TestGame.Field<object>(game, "mGameState").ToString());

                // Space still held: the menu is no longer asked, so the main music is not started again.
                TestGame.Step(game, 0.02);
                Assert.Same(main, TestGame.Music("mMainMusicInstance"));
            }
        }

        [Fact]
        public void SpaceOnExitEndsTheGame()
        {
            using (HumanityLastHope game = TestGame.Start())
            {
                bool bExited = false;
                // The handler records the game's Exiting event, the sign that Exit took effect.
                game.Exiting += (sender, args) => bExited = true;

                TestGame.Hold(Keys.Down);
                // Down moves to Exit first, then Space selects it, so Update calls Exit.
                TestGame.Step(game, 0.12);
                TestGame.Hold(Keys.Space);
                TestGame.Step(game, 0.02);
                // The game loop ends the game at the end of the frame in which Exit was called.
                game.RunOneFrame();

                Assert.True(bExited);
            }
        }
    }
}
