/*
 * Scrolls a background of star sprites that recycle once they leave the screen. The constructor
 * scatters the given number of stars at random positions, all sharing one texture, frame and
 * velocity, each with a random dimmed tint. Update advances each sprite and moves any that pass
 * the bottom edge back to the top at a new random x. Draw simply draws every star.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace HumanityLastHope
{
    class StarField
    {
        List<Sprite> mpStars = new List<Sprite>();

        int miScreenWidth = 1024;
        int miScreenHeight = 768;

        // for random numbers
        private Random mRand = new Random();

        Color[] mColorsArray = new Color[]{Color.White, Color.Yellow,Color.Wheat,Color.WhiteSmoke,Color.SlateGray};

        public StarField(int _iScreenWidth, int _iScreenHeight, int _iStarCount, Vector2 _vStarVelocity, Texture2D _texture, Rectangle _frameRect)
        {
            miScreenWidth = _iScreenWidth;
            miScreenHeight = _iScreenHeight;

            for (int i = 0; i < _iStarCount; ++i)
            {
                mpStars.Add(new Sprite(new Vector2(mRand.Next(0, _iScreenWidth), mRand.Next(0, _iScreenHeight)),
                _texture, _frameRect, _vStarVelocity));

                Color tint = mColorsArray[mRand.Next(0, mColorsArray.Count())];
                // Multiplies all colour channels, alpha included, by 0.30 to 0.79, since Next(30,
                // 80) gives 30 to 79. For example, 50 turns White into a half-strength white.
                tint = tint * (mRand.Next(30, 80) / 100f);

                // The star just added is the last element, so the tint goes to that sprite.
                mpStars[mpStars.Count() - 1].TintColor = tint;
            }
        }

        public void Update(GameTime _gameTime)
        {
            foreach (Sprite star in mpStars)
            {
                star.Update(_gameTime);

                // Only the bottom edge is checked, so recycling works only for stars moving
                // downward; a recycled star restarts at y = 0.
                if (star.Location.Y > miScreenHeight)
                {
                    star.Location = new Vector2(mRand.Next(0, miScreenWidth), 0);
                }
            }
        }

        public void Draw(SpriteBatch _spriteBatch)
        {
            foreach (Sprite star in mpStars)
            {
                star.Draw(_spriteBatch);
            }
        }

    }

}
