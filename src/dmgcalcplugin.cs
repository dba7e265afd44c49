/*
 * Registers the damage overlay with Hearthstone Deck Tracker through IPlugin. OnLoad is the only
 * hook with a body: it hands off to dmgcalc.Load, which builds the overlay and subscribes to game
 * events.
 */
using System;
using Hearthstone_Deck_Tracker.Plugins;
using HDTDamageCalc;

namespace HDTDamageCalc
{
    public class dmgcalcplugin : IPlugin
    {
        public string Author => "telvelin";

        public string ButtonText => "Setttings";

        public string Description => "Description";

        public System.Windows.Controls.MenuItem MenuItem => null;

        public string Name => "DamageCalc";

        public void OnButtonPress()
        {
        }

        public void OnLoad()
        {
            dmgcalc.Load();
        }

        public void OnUnload()
        {
        }

        public void OnUpdate()
        {
        }

        public Version Version => new Version(0, 0, 1);
    }
}
