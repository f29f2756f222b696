/*
 * Callback signature that delivers a received invitation and whether to accept it automatically.
 */
namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;
    using UnityEngine;

 	public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
