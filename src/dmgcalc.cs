/*
 * Drives a text overlay on the tracker canvas from live game state. Load builds the text block,
 * creates a one-second timer and subscribes handlers to game events. NewGame records the player's
 * controller and both hero ids, then starts the timer. UpdateData runs on each tick and event: it
 * reads fresh entity snapshots, asks BoardState and HandState for figures and writes opponent
 * health and the board damage totals into the text. Until _player is set, UpdateData returns
 * early, and EndGame stops the timer and clears _player again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using System;
using System.Threading;
using Hearthstone_Deck_Tracker;
using Hearthstone_Deck_Tracker.API;
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;
using Hearthstone_Deck_Tracker.LogReader;
using Hearthstone_Deck_Tracker.Utility.Logging;
using HDTDamageCalc;

namespace HDTDamageCalc
{
    public class dmgcalc
    {
        /// <summary>
        /// Both helpers hold no instance state, so one instance of each serves every event.
        /// </summary>
        private static HandState handstate = new HandState();
        private static BoardState boardstate = new BoardState();

        private static TextBlock _info;
        /// <summary>
        /// _player holds the local player's CONTROLLER value; null means no game is set up yet,
        /// which UpdateData and the turn and card handlers test.
        /// </summary>
        private static int? _player, _opponent;
        private static int _playerHeroEntityId, _opponentHeroEntityId, _playerHealth, _opponentHealth,
            _playerCurrentMana, _opponentCurrentMana, _playerMaxMana, _opponentMaxMana, _playerHandSize, _opponentHandSize,
            _playerBoardSize, _opponentBoardSize, _playerBoardDamage, _currentCardDmg, _withRoar, _withFoN, _withCombo;


        private static string _playerMinionsHand, _playerWeaponsHand, _playerSpellsHand;

        private static System.Windows.Forms.Timer updateTimer;

        /// <summary>
        /// Every read deep-clones the whole entity dictionary, so each property below, and each
        /// call to it, works on a fresh snapshot rather than live game objects.
        /// </summary>
        private static Entity[] Entities => Helper.DeepClone(Core.Game.Entities).Values.ToArray();
        /// <summary>
        /// Null if no entity matches yet, which NewGame checks before reading the ids.
        /// </summary>
        private static Entity PlayerEntity => Entities?.FirstOrDefault(x => x.IsPlayer);
        /// <summary>
        /// Found by the hero id NewGame stored; First throws if no entity carries that id.
        /// </summary>
        private static Entity PlayerHeroEntity => Entities?.First(x => x.GetTag(GAME_TAG.ENTITY_ID).Equals(_playerHeroEntityId));
        private static Entity OpponentEntity => Entities?.FirstOrDefault(x => x.IsOpponent);
        private static Entity OpponentHeroEntity => Entities?.First(x => x.GetTag(GAME_TAG.ENTITY_ID).Equals(_opponentHeroEntityId));
        /// <summary>
        /// When _player is null the int-to-nullable comparison is false, so these filters yield
        /// nothing.
        /// </summary>
        private static IEnumerable<Entity> PlayerMinionsBoard => Entities?.Where(x => x.IsMinion && x.IsInPlay && x.GetTag(GAME_TAG.CONTROLLER) == _player);
        private static IEnumerable<Entity> PlayerMinionsHand => Entities?.Where(x => x.IsMinion && x.IsInHand && x.GetTag(GAME_TAG.CONTROLLER) == _player);
        private static IEnumerable<Entity> PlayerWeaponsHand => Entities?.Where(x => x.IsWeapon && x.IsInHand && x.GetTag(GAME_TAG.CONTROLLER) == _player);
        /// <summary>
        /// Anything in hand that is neither a minion nor a weapon is listed as a spell.
        /// </summary>
        private static IEnumerable<Entity> PlayerSpellsHand => Entities?.Where(x => !x.IsMinion && !x.IsWeapon && x.IsInHand && x.GetTag(GAME_TAG.CONTROLLER) == _player);

        private static void UpdateData()
        {
            // Nothing to show until NewGame has found the players.
            if (!_player.HasValue) return;
            _playerHealth = boardstate.calcHealthArmor(PlayerHeroEntity);
            // The opponent's health plus armour becomes the HP figure in the text below.
            _opponentHealth = boardstate.calcHealthArmor(OpponentHeroEntity);

            _playerCurrentMana = boardstate.calcCurrentMana(PlayerEntity);
            _opponentCurrentMana = boardstate.calcCurrentMana(OpponentEntity);

            _playerMaxMana = boardstate.calcMaxMana(PlayerEntity);
            _opponentMaxMana = boardstate.calcMaxMana(OpponentEntity);

            _playerMinionsHand = handstate.minionsInHand(PlayerMinionsHand);
            _playerWeaponsHand = handstate.weaponsInHand(PlayerWeaponsHand);
            _playerSpellsHand = handstate.spellsInHand(PlayerSpellsHand);

            // Board size comes from the live board, while board attack comes from the cloned
            // snapshot filtered by controller.
            _playerBoardSize = boardstate.playerBoardCount;
            _playerBoardDamage = boardstate.calcBoardDamage(PlayerMinionsBoard);


            // Each total starts from the same board size and attack; for example, 3 minions with
            // 10 attack give 18, 16 and 30.
            _withRoar = boardstate.withRoar(_playerBoardSize, _playerBoardDamage);
            _withFoN = boardstate.withFoN(_playerBoardSize, _playerBoardDamage);
            _withCombo = boardstate.withCombo(_playerBoardSize, _playerBoardDamage);

            // Shows opponent health, board attack and the three totals, each in brackets.
            _info.Text = "[ HP: " + _opponentHealth.ToString() + " ]" + "[ DOB: " + _playerBoardDamage.ToString() + " ]" + "[ SR: " + _withRoar.ToString() + " ]" + "[ FON: " + _withFoN.ToString() + " ]" + "[ COM: " + _withCombo + " ]";
        }

        public static void Load()
        {
            // Ticks every 1000 ms once NewGame starts it; a Windows Forms timer raises Tick
            // through the message loop of the thread that created it.
            updateTimer = new System.Windows.Forms.Timer();
            updateTimer.Tick += timerTick;
            updateTimer.Interval = 1000;
            _player = null; 
            
            _info = new TextBlock();
            _info.Foreground = new SolidColorBrush(Colors.FloralWhite);
            _info.Text = "";
            _info.FontSize = 14;
            // The canvas wraps the text block so the light background sits behind it on the
            // tracker overlay.
            var c = new Canvas();
            var overlay = Core.OverlayCanvas;
            c.Background = Brushes.LightSteelBlue;
            c.Children.Add(_info);
            overlay.Children.Add(c);

            // Turn and card events retry setup before refreshing, hero power refreshes directly,
            // and the timer covers the gaps between events.
            GameEvents.OnGameStart.Add(NewGame);
            GameEvents.OnTurnStart.Add(TurnStart);
            GameEvents.OnPlayerDraw.Add(DrawCard);
            GameEvents.OnPlayerPlay.Add(PlayCard);
            GameEvents.OnPlayerMulligan.Add(MullCard);
            GameEvents.OnPlayerHandDiscard.Add(DiscardCard);
            GameEvents.OnPlayerGet.Add(GetCard);
            GameEvents.OnPlayerHeroPower.Add(UpdateData);
            GameEvents.OnGameEnd.Add(EndGame);
        }

        private static void NewGame()
        {
            // Cleared first so that if either player entity is missing, UpdateData bails out and
            // later events retry setup.
            _player = null;

            if (PlayerEntity != null && OpponentEntity != null)
            {
                // CONTROLLER ties cards to a side for the board and hand filters; HERO_ENTITY
                // gives the id used to find each hero.
                _player = PlayerEntity.GetTag(GAME_TAG.CONTROLLER);
                _opponent = OpponentEntity.GetTag(GAME_TAG.CONTROLLER);
                _playerHeroEntityId = PlayerEntity.GetTag(GAME_TAG.HERO_ENTITY);
                _opponentHeroEntityId = OpponentEntity.GetTag(GAME_TAG.HERO_ENTITY);
            }
            
            UpdateData();
            // The timer starts even when setup failed; its ticks then do nothing until _player is
            // set.
            updateTimer.Enabled = true;
            updateTimer.Start();

        }

        private static void EndGame()
        {
            // Stopping the timer ends the per-second refresh; clearing _player at the end makes
            // the next turn or card event rerun NewGame.
            updateTimer.Stop();
            updateTimer.Enabled = false;
            _player = PlayerEntity.GetTag(GAME_TAG.CONTROLLER);
            _opponent = OpponentEntity.GetTag(GAME_TAG.CONTROLLER);
            _playerHeroEntityId = PlayerEntity.GetTag(GAME_TAG.HERO_ENTITY);
            _opponentHeroEntityId = OpponentEntity.GetTag(GAME_TAG.HERO_ENTITY);
            _player = null;
        }

        private static void timerTick(object sender, EventArgs e)
        {
            UpdateData();
        }

        private static void TurnStart(ActivePlayer p)
        {
            // If NewGame could not find both players, the first later turn or card event retries
            // setup before refreshing.
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }

        private static void DrawCard(Card c)
        {
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }

        private static void PlayCard(Card c)
        {
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }

        private static void MullCard(Card c)
        {
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }

        private static void DiscardCard(Card c)
        {
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }

        private static void GetCard(Card c)
        {
            if (!_player.HasValue)
            {
                NewGame();
            }
            UpdateData();
        }
    }

}
