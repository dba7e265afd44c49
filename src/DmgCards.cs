/*
 * Declares DmgCards, a class with no members, in this namespace.
 */
namespace HDTDamageCalc
{
    public class DmgCards
    {

    }

}
