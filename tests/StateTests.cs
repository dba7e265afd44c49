/*
 * Checks the arithmetic of BoardState and HandState against hand-built entities that carry only
 * the tags each method reads. xUnit builds a new instance of the class for each test, so both
 * state fields start fresh every time.
 */
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;
using Xunit;

namespace HDTDamageCalc.Tests
{
    public class StateTests
    {
        private readonly BoardState board = new BoardState();
        private readonly HandState hand = new HandState();

        private static Entity Minion(int attack)
        {
            var minion = new Entity();
            minion.SetTag(GAME_TAG.ATK, attack);
            return minion;
        }

        private static Entity Named(string name) => new Entity { LocalizedName = name };

        [Fact]
        public void OpponentHealthCountsDamageAndArmour()
        {
            var hero = new Entity();
            hero.SetTag(GAME_TAG.HEALTH, 30);
            hero.SetTag(GAME_TAG.DAMAGE, 12);
            hero.SetTag(GAME_TAG.ARMOR, 5);
            // 30 health less 12 damage plus 5 armour gives 23, and without armour the result is
            // 18.
            Assert.Equal(23, board.calcHealthArmor(hero));
            Assert.Equal(18, board.calcHealth(hero));
        }

        [Fact]
        public void BoardDamageSumsAttack()
        {
            var minions = new[] { Minion(2), Minion(3), Minion(5) };
            Assert.Equal(10, board.calcBoardDamage(minions));
            Assert.Equal(0, board.calcBoardDamage(new Entity[0]));
        }

        [Fact]
        public void TotalsAddTheirBonusesToBoardDamage()
        {
            // With first argument 3 and board damage 10, the expected results sit 8, 6 and 20
            // above the board damage.
            Assert.Equal(18, board.withRoar(3, 10));
            Assert.Equal(16, board.withFoN(3, 10));
            Assert.Equal(30, board.withCombo(3, 10));
        }

        [Fact]
        public void ManaIsCrystalsLessUsed()
        {
            var player = new Entity();
            player.SetTag(GAME_TAG.RESOURCES, 7);
            player.SetTag(GAME_TAG.RESOURCES_USED, 3);
            Assert.Equal(4, board.calcCurrentMana(player));
            // Maximum mana is the crystal count alone, with the 3 used crystals not subtracted.
            Assert.Equal(7, board.calcMaxMana(player));
        }

        [Fact]
        public void HandListsJoinNamesWithTrailingSpace()
        {
            // Every name is followed by one space, so each result keeps a trailing space and an
            // empty array gives an empty string. None of these entities sets a type flag.
            Assert.Equal("Wolf Bear ", hand.minionsInHand(new[] { Named("Wolf"), Named("Bear") }));
            Assert.Equal("Axe ", hand.weaponsInHand(new[] { Named("Axe") }));
            Assert.Equal("Roar Swipe ", hand.spellsInHand(new[] { Named("Roar"), Named("Swipe") }));
            Assert.Equal("", hand.minionsInHand(new Entity[0]));
        }
    }
}
