/*
 * Checks StarField's stars directly: their tints, how Update moves them and wraps them to the top,
 * and how Draw puts each frame on screen.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace HumanityLastHope.Tests
{
    public class StarFieldTests
    {
        [Fact]
        public void StarsAreTintedFallByVelocityAndWrapToTheTopRow()
        {
            // Fifty stars falling at 100 pixels a second, so a half-second update moves each by
            // 50.
            StarField field = new StarField(1024, 768, 50, new Vector2(0, 100), null, new Rectangle(0, 0, 2, 2));
            List<Sprite> stars = TestGame.Field<List<Sprite>>(field, "mpStars");

            Color[] colors = { Color.White, Color.Yellow, Color.Wheat, Color.WhiteSmoke, Color.SlateGray };
            foreach (Sprite star in stars)
            {
                // Each tint must be one of the five colors scaled by 0.30 to 0.79, since Range(30,
                // 50) yields 30 through 79.
                Assert.Contains(star.TintColor, colors.SelectMany(c => Enumerable.Range(30, 50).Select(p => c * (p / 100f))));
            }

            Vector2[] before = stars.Select(s => s.Location).ToArray();
            field.Update(TestGame.Time(0.5));
            for (int i = 0; i < stars.Count; ++i)
            {
                // A star at Y 730 would reach 780, past 768, and must wrap to 0; one at 718
                // reaches exactly 768 and only moves.
                if (before[i].Y + 50 > 768)
                {
                    Assert.Equal(0, stars[i].Location.Y);
                }
                else
                {
                    Assert.Equal(before[i] + new Vector2(0, 50), stars[i].Location);
                }
            }

            // every star passes the bottom edge
            field.Update(TestGame.Time(8));
            // Eight seconds is 800 pixels, more than the 768 height, so even a star at 0 wraps in
            // this one update.
            Assert.All(stars, s => Assert.True(s.Location.Y == 0 && s.Location.X >= 0 && s.Location.X < 1024));
        }

        [Fact]
        public void StarsAreDrawnWithTheirFrameAtTheirLocationInTheirTint()
        {
            using (HumanityLastHope game = TestGame.Start())
            using (RenderTarget2D target = new RenderTarget2D(game.GraphicsDevice, 1024, 768))
            using (SpriteBatch batch = new SpriteBatch(game.GraphicsDevice))
            {
                // a frame of one pixel out of the game's star texture
                StarField field = new StarField(1024, 768, 5, Vector2.Zero, game.Content.Load<Texture2D>("Textures/Star"), new Rectangle(0, 0, 1, 1));

                // Drawing into a render target lets its pixels be read back once the back buffer
                // is restored.
                game.GraphicsDevice.SetRenderTarget(target);
                game.GraphicsDevice.Clear(Color.Black);
                batch.Begin();
                field.Draw(batch);
                batch.End();
                game.GraphicsDevice.SetRenderTarget(null);

                Color[] pixels = new Color[1024 * 768];
                target.GetData(pixels);
                foreach (Sprite star in TestGame.Field<List<Sprite>>(field, "mpStars"))
                {
                    int x = (int)star.Location.X;
                    int y = (int)star.Location.Y;
                    // the blend may round a channel by one step
                    Assert.InRange(Vector3.Distance(star.TintColor.ToVector3(), pixels[y * 1024 + x].ToVector3()), 0, 0.02f);
                    // The pixel to the right, wrapping to column 0 at the edge, stays black
                    // because the frame is one pixel wide.
                    Assert.Equal(Color.Black, pixels[y * 1024 + (x + 1) % 1024]);
                }
            }
        }
    }
}
