/*
 * Declares an empty Invitation class in the multiplayer namespace.
 */
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
