using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace HumanityLastHope
{
    /// <summary>
    /// One frame of a texture drawn at a location in a tint, moving by its velocity per second of
    /// game time.
    /// </summary>
    class Sprite
    {
        Texture2D mTexture;
        Rectangle mFrameRect;
        Vector2 mvLocation;
        Vector2 mvVelocity;
        Color mTintColor = Color.White;

        public Sprite(Vector2 _vLocation, Texture2D _texture, Rectangle _frameRect, Vector2 _vVelocity)
        {
            mvLocation = _vLocation;
            mTexture = _texture;
            mFrameRect = _frameRect;
            mvVelocity = _vVelocity;
        }

        public Vector2 Location
        {
            get { return mvLocation; }
            set { mvLocation = value; }
        }

        public Color TintColor
        {
            get { return mTintColor; }
            set { mTintColor = value; }
        }

        public void Update(GameTime _gameTime)
        {
            mvLocation += mvVelocity * (float)_gameTime.ElapsedGameTime.TotalSeconds;
        }

        public void Draw(SpriteBatch _spriteBatch)
        {
            _spriteBatch.Draw(mTexture, mvLocation, mFrameRect, mTintColor);
        }
    }
}
