// Stands in for the host program: only the types and members that src/ calls, with state that
// the host's part (the example, the tests) sets and no game rules of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Controls;
using Hearthstone_Deck_Tracker.Enums;
using Hearthstone_Deck_Tracker.Hearthstone;
using Hearthstone_Deck_Tracker.Hearthstone.Entities;

namespace Hearthstone_Deck_Tracker
{
    public static class Helper
    {
        /// <summary>
        /// A real deep copy, made by serializing and deserializing the object.
        /// </summary>
        public static T DeepClone<T>(T obj)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}

namespace Hearthstone_Deck_Tracker.API
{
    public static class Core
    {
        public static Game Game { get; set; } = new Game();

        public static Canvas OverlayCanvas { get; set; }
    }

    public static class GameEvents
    {
        public static readonly ActionList OnGameStart = new ActionList();
        public static readonly ActionList OnGameEnd = new ActionList();
        public static readonly ActionList OnPlayerHeroPower = new ActionList();
        public static readonly ActionList<ActivePlayer> OnTurnStart = new ActionList<ActivePlayer>();
        public static readonly ActionList<Card> OnPlayerDraw = new ActionList<Card>();
        public static readonly ActionList<Card> OnPlayerPlay = new ActionList<Card>();
        public static readonly ActionList<Card> OnPlayerMulligan = new ActionList<Card>();
        public static readonly ActionList<Card> OnPlayerHandDiscard = new ActionList<Card>();
        public static readonly ActionList<Card> OnPlayerGet = new ActionList<Card>();
    }

    /// <summary>
    /// The handlers of one game event; the host's part calls Raise when the event happens.
    /// </summary>
    public class ActionList : List<Action>
    {
        public void Raise()
        {
            foreach (var action in ToArray())
                action();
        }
    }

    public class ActionList<T> : List<Action<T>>
    {
        public void Raise(T arg)
        {
            foreach (var action in ToArray())
                action(arg);
        }
    }
}

namespace Hearthstone_Deck_Tracker.Enums
{
    public enum GAME_TAG
    {
        ENTITY_ID,
        CONTROLLER,
        HERO_ENTITY,
        ATK,
        HEALTH,
        DAMAGE,
        ARMOR,
        RESOURCES,
        RESOURCES_USED
    }

    public enum ActivePlayer
    {
        Player,
        Opponent
    }
}

namespace Hearthstone_Deck_Tracker.Hearthstone
{
    /// <summary>
    /// The game in progress: every entity by its id, and the local player.
    /// </summary>
    public class Game
    {
        public Dictionary<int, Entity> Entities { get; } = new Dictionary<int, Entity>();

        public Player Player { get; } = new Player();
    }

    public class Player
    {
        public List<Entity> Board { get; } = new List<Entity>();

        public int HandCount { get; set; }
    }

    /// <summary>
    /// The card that a game event is about.
    /// </summary>
    public class Card
    {
    }
}

namespace Hearthstone_Deck_Tracker.Plugins
{
    public interface IPlugin
    {
        string Name { get; }
        string Description { get; }
        string ButtonText { get; }
        string Author { get; }
        Version Version { get; }
        MenuItem MenuItem { get; }
        void OnLoad();
        void OnUnload();
        void OnButtonPress();
        void OnUpdate();
    }
}

namespace Hearthstone_Deck_Tracker.LogReader
{
    /// <summary>
    /// Empty: src/ imports this namespace and calls nothing in it.
    /// </summary>
    public static class LogWatcher
    {
    }
}

namespace Hearthstone_Deck_Tracker.Utility.Logging
{
    /// <summary>
    /// Empty: src/ imports this namespace and calls nothing in it.
    /// </summary>
    public static class Log
    {
    }
}
