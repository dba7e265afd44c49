/*
 * Derives figures from entity tags: summed minion attack, hero health with or without armour,
 * current and total mana, and three totals that add a fixed formula to board damage. It keeps no
 * state, and callers pass the entities in. The one exception is playerBoardCount, which reads the
 * live game.
 */
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using Hearthstone_Deck_Tracker;
using Hearthstone_Deck_Tracker.API;
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;
using Hearthstone_Deck_Tracker.Plugins;
using Hearthstone_Deck_Tracker.Utility.Logging;

namespace HDTDamageCalc
{
    public class BoardState
    {

        /// <summary>
        /// Counts the live player board from Core.Game, not from any cloned entity list a caller
        /// has filtered.
        /// </summary>
        public int playerBoardCount => Core.Game.Player.Board.Count;


        

        /// <summary>
        /// Sums the ATK tag over the sequence; an empty sequence gives 0, and a null one throws at
        /// the foreach.
        /// </summary>
        public int calcBoardDamage(IEnumerable<Entity> minions)
        {
            int boardDamage = 0;

            foreach(Entity minion in minions)
            {
                boardDamage += minion.GetTag(GAME_TAG.ATK);
            }
            return boardDamage;
        }

        public int withRoar(int minions, int damage)
        {
            int withRoarDmg = 0;
            // Adds two per minion plus two; with 3 minions and 10 board damage the result is
            // 3*2+2+10 = 18.
            withRoarDmg = minions * 2 + 2;
            withRoarDmg += damage;
            return withRoarDmg;
        }

        public int withFoN(int minions, int damage)
        {
            int withFonDmg = 0;
            // A flat 6 on top of the damage, so 10 board damage gives 16.
            withFonDmg = 6;
            withFonDmg += damage;
            return withFonDmg;
        }

        public int withCombo(int minions, int damage)
        {
            int withComboDmg = 0;
            // Same per-minion term as withRoar plus 12 more; 3 minions and 10 damage give 8+12+10
            // = 30.
            withComboDmg = minions * 2 + 2;
            withComboDmg += 12;
            withComboDmg += damage;
            return withComboDmg;
        }

        public int calcHealthArmor(Entity ent)
        {
            int playerHealth = 0;
            // HEALTH holds the hero's maximum, DAMAGE what it has lost.
            int maxHealth = ent.GetTag(GAME_TAG.HEALTH);
            int damageTaken = ent.GetTag(GAME_TAG.DAMAGE);
            int armor = ent.GetTag(GAME_TAG.ARMOR);

            // Example: 30 health, 12 damage taken and 5 armour gives 30-12+5 = 23.
            playerHealth = maxHealth - damageTaken + armor;

            return playerHealth;
        }

        /// <summary>
        /// Same as calcHealthArmor without armour; 30 health and 12 damage taken give 18.
        /// </summary>
        public int calcHealth(Entity ent)
        {
            int playerHealth = 0;
            int maxHealth = ent.GetTag(GAME_TAG.HEALTH);
            int damageTaken = ent.GetTag(GAME_TAG.DAMAGE);
            playerHealth = maxHealth - damageTaken;
            return playerHealth;
        }

        public int calcCurrentMana(Entity ent)
        {
            // Total resources minus those used; 7 resources with 3 used leaves 4.
            int currentMana = ent.GetTag(GAME_TAG.RESOURCES) - ent.GetTag(GAME_TAG.RESOURCES_USED);
            return currentMana;
        }
        public int calcMaxMana(Entity ent)
        {
            int maxMana = ent.GetTag(GAME_TAG.RESOURCES);
            return maxMana;
        }

    }
}
