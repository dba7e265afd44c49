// Stands in for the host program's entity: tags and flags that the host's part sets.
using System;
using System.Collections.Generic;
using Hearthstone_Deck_Tracker.Enums;

namespace Hearthstone_Deck_Tracker.Hearthstone.Entities
{
    [Serializable]
    public class Entity
    {
        private readonly Dictionary<GAME_TAG, int> _tags = new Dictionary<GAME_TAG, int>();

        public bool IsPlayer { get; set; }
        public bool IsOpponent { get; set; }
        public bool IsMinion { get; set; }
        public bool IsWeapon { get; set; }
        public bool IsInPlay { get; set; }
        public bool IsInHand { get; set; }
        public string LocalizedName { get; set; }

        /// <summary>
        /// 0 for a tag that was never set.
        /// </summary>
        public int GetTag(GAME_TAG tag)
        {
            int value;
            return _tags.TryGetValue(tag, out value) ? value : 0;
        }

        public void SetTag(GAME_TAG tag, int value)
        {
            _tags[tag] = value;
        }
    }
}
