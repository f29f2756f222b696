/*
 * Declares an empty TurnBasedMatch class in the multiplayer namespace.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch
    {
    }
}
