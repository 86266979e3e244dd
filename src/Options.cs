using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Ralbeto
{
    class Options
    {
        public bool exit;                   // instance returns
        int index;                          // index for keeping track in where the player's at with the cursor
        bool ingame;                        // used for comparing properties to see where the player's at

        List<OptionsItem> items;            // list of options
        Button Return;                      // return button
        /// <summary>
        /// default constructor, saves properties
        /// </summary>
        /// <param name="_ingame"> used for comparing properties </param>
        public Options(bool _ingame)
        {
            ingame = _ingame;

            exit = false;
            index = 0;          // sets the index to 0 in case the menu was left unresolved

            items = new List<OptionsItem>();

            int value = 0;      // current value of the property
            int id = 0;         // index for less writing
            // if player is in the main menu, multiply property sets will be added in list
            if (!ingame)
            {
                // player count
                if (Config.playercount == 3) value = 1;
                else if (Config.playercount == 4) value = 2;
                // The cursor value is the position of the current setting in the choice array, so
                // 2 players maps to 0, 3 to 1 and 4 to 2; any other count falls back to 0.
                items.Add(new OptionsItem(id, new Vector2(820,280), "Player Count", Config.playercount, new int[] { 2, 3, 4 }, value, 3));
                // Ids follow list order, and ApplyChanges reads the items back in this same order,
                // so the two must stay in step.
                id++;   // next adjustable menu item gets a higher id
                value = 0;
                
                // score limit
                if (Config.scorelimit == 60) value = 1;
                else if (Config.scorelimit == 80) value = 2;
                else if (Config.scorelimit == 100) value = 3;
                // A score limit of 40, or any value not in the list, starts the cursor at 0.
                items.Add(new OptionsItem(id, new Vector2(820, 300), "Score Limit", Config.scorelimit, new int[] { 40,60,80,100 }, value, 4));
                id++;
            }

            // fullscreen mode
            value = 0;
            if (Config.fullscreen) value = 1;
            // Booleans are stored as 0 or 1 so they fit the same integer choice list as the other
            // settings.
            items.Add(new OptionsItem(id, new Vector2(820, 340), "Full Screen", value, new int[] { 0, 1 }, value, 2));
            id++;

            // muting sounds
            value = 0;
            if (Config.muted) value = 1;
            items.Add(new OptionsItem(id, new Vector2(820, 380), "Mute Sounds", value, new int[] { 0,1 }, value, 2));
            id++;

            // the menu item returning players back to previous menus 
            Return = new Button(items.Count, "Return", new Vector2(980, 560), 120, 40);
        }

        /// <summary>
        /// updating the menu items and checking for pressed methods
        /// </summary>
        public void Update(float deltaTime)
        {

            // saving the index, getting the index of the next highlighted option and checking for changes
            int oldindex = index;
            // The range is items.Count + 1 so the cursor can reach the Return button after the
            // last item.
            Config.input.KeyboardVerticalNavigation(ref index, items.Count + 1);
            for (int i = 0; i < items.Count; i++)
            {
                // Mouse hover overrides the keyboard index, and the last hovered item wins.
                if (items[i].OnTop()) index = items[i].index;
            }
            if (index != oldindex) Config.sounds.PlaySFX(Assets.SE_menu_move);


            // Button update
            if (Return.OnTop() || index == Return.id)
            {
                // Hovering the button moves the keyboard index onto it, so keyboard and mouse stay
                // in agreement.
                index = Return.id;
                Return.selected = true;
                Return.MoveSideways(deltaTime);
            }
            else
            {
                Return.selected = false;
            }


            // checking for changes while selecting the menu items via keyboard controls
            for (int i = 0; i < items.Count; i++)
            {
                items[i].Update(index);
            }


            // Button
            if (Return.Pressed())
            {
                // trigger exit
                Config.sounds.PlaySFX(Assets.SE_menu_select);
                exit = true;
            }

        }


        /// <summary>
        /// loops through all the menu items and applies the changes to other properties
        /// </summary>
        public void ApplyChanges()
        {
            // Clearing exit here means the caller must call ApplyChanges before it can reopen the
            // menu.
            exit = false;
            int id = 0;

            // Indices must match the constructor: in game the list starts at Full Screen, so
            // reading player count here would pick up the wrong item.
            if (!ingame)
            {
                Config.playercount = items[id].value;
                id++;
                Config.scorelimit = items[id].value;
                id++;
            }
          
            bool fullscreen = Config.fullscreen;
            if (items[id].value == 1) Config.fullscreen = true;
            else Config.fullscreen = false;
            id++;
            // The graphics device is reset only when the mode really changes, because ApplyChanges
            // on the device is costly.
            if (Config.fullscreen != fullscreen)
            {
                Config.graphics.IsFullScreen = Config.fullscreen;
                Config.graphics.ApplyChanges();
            }

            bool muted = Config.muted; 
            Config.muted = false;
            if (items[id].value == 1) Config.muted = true;
            id++;
            // Music restarts only on a change from muted to unmuted, so a track that is already
            // playing is not restarted.
            if (Config.muted) Config.sounds.StopBGM();
            else if (!Config.muted && muted)
            {
                if (ingame) Config.sounds.PlayBGM(Assets.BGM_game);
                else Config.sounds.PlayBGM(Assets.BGM_menu);
            }

            // changes made to the settings are immediatly saved in the configuration file
            // this can be disabled by removing the method
            Config.SaveSettings();
        }

        /// <summary>
        /// Draw method
        /// </summary>
        public void Draw(SpriteBatch sb)
        {
            // header
            sb.DrawString(Assets.font_semi, "Settings", new Vector2(900, 200), Color.White);

            if (!ingame)
            {
                // multiplayer header + divider for multiplayer properties
                sb.DrawString(Assets.font_semi, "Multiplayer", new Vector2(560, 282), Color.White);
                sb.Draw(Assets.pixel, new Rectangle(700, 330, 260, 1), Color.White);
            }

            // draw the adjustable menu items
            for (int i = 0; i < items.Count; i++) items[i].Draw(sb);


            // return button
            Return.Draw(sb);


        }

    } // end of options.cs
}
