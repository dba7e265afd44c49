/*
 * Turns hand entities into display strings by joining each entity's localized name. It also
 * exposes the live player hand count from Core.Game. The three listing methods differ only in
 * their parameter name.
 */
using System.Collections.Generic;
using Hearthstone_Deck_Tracker;
using Hearthstone_Deck_Tracker.API;
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;
using Hearthstone_Deck_Tracker.Utility.Logging;

namespace HDTDamageCalc
{
    public class HandState
    {

        public int playerHandCount { get { return Core.Game.Player.HandCount; } }

        public string minionsInHand(IEnumerable<Entity> minions)
        {
            // Builds the string by concatenation with a trailing space after each name, so "A" and
            // "B" give "A B " and an empty sequence gives "".
            string result = "";

            foreach (Entity minion in minions)
            {
                result += minion.LocalizedName + " ";
            }
            return result;
        }

        public string weaponsInHand(IEnumerable<Entity> weapons)
        {
            string result = "";

            foreach (Entity weapon in weapons)
            {
                result += weapon.LocalizedName + " ";
            }
            return result;
        }

        public string spellsInHand(IEnumerable<Entity> spells)
        {
            string result = "";

            foreach (Entity spell in spells)
            {
                result += spell.LocalizedName + " ";
            }
            return result;
        }
    }
}
