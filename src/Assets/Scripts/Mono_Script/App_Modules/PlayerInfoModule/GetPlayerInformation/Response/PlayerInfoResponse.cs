/*
 * Player profile reply: the packet holds account details, integer settings for sound, vibration
 * and chip display, and a wallet with chip balances stored as strings. The getters turn each
 * setting into a bool and shorten the username for display.
 */
using UnityEngine;


[System.Serializable]
public class PlayerInfoResponse : BaseDataModel
{
    public string errorCode;
    public string success;
    public string message;

    public ResponsePacket responsePacket;

    [System.Serializable]
    public class ResponsePacket
    {
        public string username;
        public string email;
        public string mobile;
        public string expertise_level_image;
        public string firstname;
        public string lastname;
        public string expertise_level;
        public string access_token;
        public string play_token;
        public string profile_pic;
        public bool mobile_verified;

        public int sound;
        public int vibrate;
        public int showChips;

        public string my_referral_code;

        public WalletAccount wallet_account;

        /// <summary>
        /// Maps 0 to true and any other value to false; getVibrate and getShowChips follow the same
        /// rule.
        /// </summary>
        public bool getSound()
        {
            if (sound == 0)
            {
                return true;
            }

            return false;
        }

        public bool getVibrate()
        {
            if (vibrate == 0)
            {
                return true;
            }

            return false;
        }
        public bool getShowChips()
        {
            if (showChips == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps at most the first 7 characters, so "abcdefghij" becomes "abcdefg" and a
        /// 5-character name comes back unchanged; username must be non-null.
        /// </summary>
        public string getDisplayName()
        {
            string vDisplay_Name = username;

            if (vDisplay_Name.Length > 7)
            {
                vDisplay_Name = vDisplay_Name.Substring(0, 7);
            }

            return vDisplay_Name;
        }

        [System.Serializable]
        public class WalletAccount
        {
            public string fun_chips;
            public string real_chips_deposit;
            public string real_chips_withdrawal;
            public string total_bonus;
            public string total_cash_balance;
        }
    }

}
