/*
 * Builds a small game in the shared Core state, loads the damage-calculator plug-in against it,
 * then raises game events one at a time and prints the overlay text after each. The entities are
 * set up before OnLoad so that the game is already populated when the plug-in is loaded. Print
 * expects the first child of the overlay to be a Canvas whose first child is a TextBlock.
 */
using System;
using System.Windows.Controls;
using Hearthstone_Deck_Tracker.API;
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;
using HDTDamageCalc;

namespace Example
{
    /// <summary>
    /// Does the host's part: an overlay canvas, a game in progress, the plug-in loaded, and a few
    /// game events raised, printing the overlay line after each.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF controls such as Canvas must be created on a single-threaded apartment thread, or
        /// their constructor throws.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Core.OverlayCanvas = new Canvas();
            var game = Core.Game;

            // Player entity 1 has 7 crystals with 3 used, leaving 4 mana, and its hero is entity 3
            // with 30 health and 4 damage.
            Add(game, 1, new Entity { IsPlayer = true }, GAME_TAG.CONTROLLER, 1, GAME_TAG.HERO_ENTITY, 3,
                GAME_TAG.RESOURCES, 7, GAME_TAG.RESOURCES_USED, 3);
            Add(game, 2, new Entity { IsOpponent = true }, GAME_TAG.CONTROLLER, 2, GAME_TAG.HERO_ENTITY, 4,
                GAME_TAG.RESOURCES, 6);
            Add(game, 3, new Entity { IsInPlay = true }, GAME_TAG.CONTROLLER, 1, GAME_TAG.HEALTH, 30,
                GAME_TAG.DAMAGE, 4);
            // The opponent's hero has 30 health less 12 damage, which is 18, or 23 with the 5
            // armour.
            Add(game, 4, new Entity { IsInPlay = true }, GAME_TAG.CONTROLLER, 2, GAME_TAG.HEALTH, 30,
                GAME_TAG.DAMAGE, 12, GAME_TAG.ARMOR, 5);
            for (int id = 5; id <= 7; id++)
            {
                var minion = new Entity { IsMinion = true, IsInPlay = true, LocalizedName = "Minion " + id };
                // Ids 5, 6 and 7 get attack 3, 4 and 5, a board total of 12.
                Add(game, id, minion, GAME_TAG.CONTROLLER, 1, GAME_TAG.ATK, id - 2);
                game.Player.Board.Add(minion);
            }
            Add(game, 8, new Entity { IsMinion = true, IsInHand = true, LocalizedName = "Wolf" }, GAME_TAG.CONTROLLER, 1);
            Add(game, 9, new Entity { IsWeapon = true, IsInHand = true, LocalizedName = "Axe" }, GAME_TAG.CONTROLLER, 1);
            Add(game, 10, new Entity { IsInHand = true, LocalizedName = "Roar" }, GAME_TAG.CONTROLLER, 1);
            game.Player.HandCount = 3;

            new dmgcalcplugin().OnLoad();

            GameEvents.OnGameStart.Raise();
            Print("game start");
            GameEvents.OnTurnStart.Raise(ActivePlayer.Player);
            Print("turn start");
            GameEvents.OnPlayerDraw.Raise(new Card());
            Print("draw");
            GameEvents.OnGameEnd.Raise();
        }

        /// <summary>
        /// Tags come as tag, value pairs. An odd count throws IndexOutOfRangeException, and an
        /// element of the wrong type throws InvalidCastException when it is unboxed. A repeated id
        /// replaces the earlier entity.
        /// </summary>
        private static void Add(Game game, int id, Entity entity, params object[] tags)
        {
            entity.SetTag(GAME_TAG.ENTITY_ID, id);
            for (int i = 0; i < tags.Length; i += 2)
                entity.SetTag((GAME_TAG)tags[i], (int)tags[i + 1]);
            game.Entities[id] = entity;
        }

        private static void Print(string after)
        {
            var canvas = (Canvas)Core.OverlayCanvas.Children[0];
            Console.WriteLine(after + ": " + ((TextBlock)canvas.Children[0]).Text);
        }
    }
}
