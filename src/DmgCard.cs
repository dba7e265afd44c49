/*
 * Holds a card's name, its damage amount and a Spellpower flag.
 */
namespace HDTDamageCalc
{
    public class DmgCard
    {
        public string Name { get; set; }
        public int Damage { get; set; }
        public bool Spellpower { get; set; }
    }


}
