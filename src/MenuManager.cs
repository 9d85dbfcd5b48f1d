/*
 * Shows a vertical text menu and moves its highlight with the Up and Down arrow keys. Items are
 * added in order with AddMenuItem, and their list index is what the selection refers to. Update
 * accumulates elapsed time and polls the keyboard, so a held key moves at most one step per input
 * interval. Draw paints the selected item SkyBlue and the rest SteelBlue. Callers read a choice
 * separately through CheckSelection with a keyboard state they supply.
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
    class MenuManager
    {
        // basic structure for a menu item
        struct MenuItem
        {
            public string szName;
            public Vector2 vPosition;
            public int iMenuType;
        }

        // font
        SpriteFont mMenuFont;

        // game menu item list
        List<MenuItem> mpMenuItemList = new List<MenuItem>();

        /// <summary>
        /// Index into mpMenuItemList of the highlighted item; the constructor takes its starting
        /// value as given.
        /// </summary>
        int miCurrentSelection = 0;

        // input timer
        float mfInputTimer = 0.0f;
        /// <summary>
        /// Seconds that must pass between accepted Up/Down moves, so a held key steps about ten
        /// times a second rather than once per frame.
        /// </summary>
        float mfMinInputTimer = 0.1f;

        public MenuManager(int _iDefaultMenuSelection, SpriteFont _menuFont)
        {
            miCurrentSelection = _iDefaultMenuSelection;

            mMenuFont = _menuFont;
        }

        public void AddMenuItem(string _szName, Vector2 _vPosition, int _iMenuType)
        {
            MenuItem UIMenuItem;
            UIMenuItem.szName = _szName;
            UIMenuItem.vPosition = _vPosition;
            UIMenuItem.iMenuType = _iMenuType;

            mpMenuItemList.Add(UIMenuItem);
        }

        public void Draw(SpriteBatch _spriteBatch)
        {
            for (int i = 0; i < mpMenuItemList.Count; ++i)
            {
                if (i == miCurrentSelection)
                    _spriteBatch.DrawString(mMenuFont, mpMenuItemList[i].szName, mpMenuItemList[i].vPosition, Color.SkyBlue);
                else
                    _spriteBatch.DrawString(mMenuFont, mpMenuItemList[i].szName, mpMenuItemList[i].vPosition, Color.SteelBlue);
            }
        }

        public void Update(GameTime _gameTime)
        {
            // The timer keeps growing while no arrow is pressed and is reset only after a move, so
            // the first press after a pause acts at once.
            mfInputTimer += (float)_gameTime.ElapsedGameTime.TotalSeconds;

            HandleKeyboardInput(Keyboard.GetState());
        }
        
        // This method returns the current selection when space is pressed, otherwise -1
        public int CheckSelection(KeyboardState _keyState)
        {
            // Uses the state passed in and ignores the input timer, so it returns the index on
            // every call made while Space is held.
            if (_keyState.IsKeyDown(Keys.Space))
                return miCurrentSelection;
            else
                return -1;
        }

        private void HandleKeyboardInput(KeyboardState _keyState)
        {
            if (mfInputTimer >= mfMinInputTimer)
            {
                // Up and Down are checked separately; if both are held in the same frame,
                // MovePrevious runs and then MoveNext.
                if (_keyState.IsKeyDown(Keys.Up))
                {
                    MovePrevious();
                    mfInputTimer = 0.0f;
                }
                if (_keyState.IsKeyDown(Keys.Down))
                {
                    MoveNext();
                    mfInputTimer = 0.0f;
                }
            }
        }

        // this method moves the current selection to the "next" selection
        private void MoveNext()
        {
            ++miCurrentSelection;

            // Clamps at the last item instead of wrapping, and plays the sound only when the
            // selection really moved. Example: with 3 items and selection 2, Down gives 3, which
            // is set back to 2 with no sound. With an empty list the index becomes -1.
            if (miCurrentSelection >= mpMenuItemList.Count)
            {
                miCurrentSelection = (mpMenuItemList.Count - 1);
            }
            else
            {
                SoundManager.PlayMenuOver();
            }
        }

        // this method moves the current selection to the "previous" selection
        private void MovePrevious()
        {
            --miCurrentSelection;

            // Clamps at the first item the same way, so Up on item 0 stays on 0 with no sound.
            if (miCurrentSelection < 0)
            {
                miCurrentSelection = 0;
            }
            else
            {
                SoundManager.PlayMenuOver();
            }
        }

    }
}
