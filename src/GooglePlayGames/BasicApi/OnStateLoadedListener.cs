/*
 * Declares OnStateLoadedListener as an interface with no members.
 */
namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
    }
}
