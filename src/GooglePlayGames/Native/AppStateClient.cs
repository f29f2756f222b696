/*
 * Internal contract for reading and writing byte data in numbered slots, with each call reporting
 * back through an OnStateLoadedListener.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native;

namespace GooglePlayGames.Native
{
	internal interface AppStateClient
	{
		void LoadState (int slot, OnStateLoadedListener listener);
		void UpdateState (int slot, byte[] data, OnStateLoadedListener listener); 
	}
}
