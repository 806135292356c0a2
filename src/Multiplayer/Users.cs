using UnityEngine;

namespace Multiplayer
{
    /// <summary>
    /// The players of a match. No real player is matched: the opponent is a made-up name.
    /// </summary>
    public class Users
    {
        public static Users Instance = new Users();

        //очки пользователя
        public static int ScoreRealUser;

        //имена соперников
        static readonly string[] opponentNames = { "Ironclad", "Viper", "Nova", "Kestrel", "Bastion", "Rook" };

        public string GetPlayer()
        {
            return opponentNames[Random.Range(0, opponentNames.Length)];
        }// GetPlayer()
    }// class Users
}// namespace Multiplayer
