/*
 * Holds the client's fixed values in nested classes under KpConstants: server and build settings,
 * request and table-event names, key names, user-facing texts, resource names and paths, web
 * addresses, and a few colors and timings. Most members are compile-time consts, so C# copies each
 * value into every place that reads it, and any assembly that reads one must be rebuilt after a
 * change. The Colors fields and Splash_Time are static fields instead and can be reassigned at run
 * time. No method runs here. The only links between groups are repeated values, such as the group
 * limit 6, which appears both as a number and inside a message text.
 */
using UnityEngine;
using System;

/// <summary>
/// Only a container with no fields or methods of its own. Every group is reached through it, for
/// example KpConstants.Request.LOGIN.
/// </summary>
public class KpConstants
{
	/// <summary>
	/// The same name is also typed out inside Message.ADD_CASH_PRO_VERSION rather than read from
	/// here, so renaming needs both edits.
	/// </summary>
	public const string PRODUCT_NAME = "IxleMex";

	/// <summary>
	/// The three strength values get smaller as the suffix gets larger: level 3 is 90, level 2 is
	/// 150 and level 1 is 300.
	/// </summary>
	public const int NETWORK_STRENGTH_VALUE_3 = 90;

	public const int NETWORK_STRENGTH_VALUE_2 = 150;

	public const int NETWORK_STRENGTH_VALUE_1 = 300;

	/// <summary>
	/// Resolves to BuildType.PRO, which is 1. Because it is const, switching it to LIMITED (0)
	/// reaches the code that reads it only after that code is recompiled.
	/// </summary>
	public const int BUILD_TYPE = BuildType.PRO;

	/// <summary>
	/// Resolves to 3 (DESKTOP_WEB). The five BuildVersion codes run from 0 to 4 with no gaps, and
	/// an int left at its default value reads as MOBILE_STANDALONE.
	/// </summary>
	public const int BUILD_VERSION = BuildVersion.DESKTOP_WEB;

	public class BuildVersion
	{
		// if need to build for mobile standalone that is -> for Andorid and IOS having sub container webview support
		public const int MOBILE_STANDALONE = 0;

		// for andodid which is having browser support 
		public const int MOBILE_WEB_ANDROID = 1;

		// for IOS which is having browser support 
		public const int MOBILE_WEB_IOS = 2;

		// if need to build for desktop as a web gl 
		public const int DESKTOP_WEB = 3;

		// if need to build for desktop as exe, iso etc..
		public const int DESKTOP = 4;
	}

	/// <summary>
	/// LIMITED is 0, so an int left at its default value reads as the limited build, not PRO.
	/// </summary>
	public class BuildType
	{
		public const int LIMITED = 0;
		public const int PRO = 1;
	}

	/// <summary>
	/// Host and SFS_Host hold identical text but are separate constants, so either can be repointed
	/// alone. The three ports are distinct numbers, and nothing in this class pairs a port with a
	/// host.
	/// </summary>
	public class ServerDetails
	{
		public const string Host = "game-server.example";
		public const string SFS_Host = "game-server.example";
		public const string Zone = "ValsaTraZone";
		public const int TcpPort = 9933;
		public const int WsPort = 8080;
		public const int WssPort = 8443;
	}

	/// <summary>
	/// Every command value is identical to its member name, so a value met at run time maps back to
	/// its member by name alone.
	/// </summary>
	public class Request
	{
		public const string LOGIN = "LOGIN";

		public const string REGISTER = "REGISTER";

		public const string SOCIAL_LOGIN = "SOCIAL_LOGIN";

		public const string GAME_LIST = "GAME_LIST";

		public const string PLAYER_INFO = "PLAYER_INFO";

		public const string JOIN_TABLE = "JOIN_TABLE";

		public const string GET_JOIN_GAME_LIST = "GET_JOIN_GAME_LIST";

		/// <summary>
		/// Has the same text as the name of the nested class GAME_TABLE_EVENT below, whose members
		/// name individual table events.
		/// </summary>
		public const string GAME_TABLE_EVENT = "GAME_TABLE_EVENT";

		public const string CLIENT_PING = "CLIENT_PING";

		public const string REFRESH_PRACTICE_CHIPS = "REFRESH_PRACTICE_CHIPS";

		public const string SERVER_STATICS = "SERVER_STATICS";

		public const string TABLE_GROUP_STATICS = "TABLE_GROUP_STATICS";

		public const string REPORT_A_PROBLEM = "REPORT_A_PROBLEM";

		public const string LAST_DEAL = "LAST_DEAL";

		public const string SCORE_BOARD = "SCORE_BOARD";

		public const string SWITCH_TABLE = "SWITCH_TABLE";

		public const string MANUAL_SPLIT = "MANUAL_SPLIT";

		public const string REJOIN = "REJOIN";

		public const string NOTIFICATION = "NOTIFICATION";

		public const string GET_REWARDS = "GET_REWARDS";

		public const string REDEEM_REWARD_POINTS = "REDEEM_REWARD_POINTS";

		public const string TOURNAMENT_DATA = "TOURNAMENT_DATA";

		public const string JOIN_UN_JOIN_TOURNAMENT = "JOIN_UN_JOIN_TOURNAMENT";

		public const string TOURNAMENT_PROGRESS_INFO = "TOURNAMENT_PROGRESS_INFO";

		public const string PLAYER_LEVEL_INFO = "PLAYER_LEVEL_INFO";

		public const string GAME_TRACKER = "GAME_TRACKER";

		public const string APP_VERSION_INFO = "APP_VERSION_INFO";

		public const string CHAT_ITEM_LIST = "CHAT_ITEM_LIST";

		public const string GIFT_ITEM_LIST = "GIFT_ITEM_LIST";

		public const string CHAT_MSG = "CHAT_MSG";

		public const string GIFT_MSG = "GIFT_MSG";

		public const string RESEND_OTP = "RESEND_OTP";

		public const string UPDATE_MOBILE = "UPDATE_MOBILE";

		public const string VERIFY_OTP = "VERIFY_OTP";

		public const string USER_SETTINGS = "USER_SETTINGS";

		public const string DASHBOARD_PROMO_BANNERS_LIST = "DASHBOARD_PROMO_BANNERS_LIST";
	}

	/// <summary>
	/// As in Request, every value equals its member name. The three tournament events after the
	/// marker comment sit in the same class, so their strings share one set of names with the table
	/// events.
	/// </summary>
	public class GAME_TABLE_EVENT
	{
		public const string TAKE_SEAT = "TAKE_SEAT";
		
		public const string WAITING_FOR_PLAYER = "WAITING_FOR_PLAYER";

		public const string WAITING_FOR_GAME = "WAITING_FOR_GAME";

		public const string CUT_FOR_SEAT = "CUT_FOR_SEAT";

		public const string DEALING = "DEALING";

		public const string LEAVE_TABLE = "LEAVE_TABLE";

		public const string EXISTING_PLAYER_REJOIN_TABLE = "EXISTING_PLAYER_REJOIN_TABLE";

		public const string CARD_PICKED = "CARD_PICKED";

		public const string DROP = "DROP";

		public const string FINISH_PLAYER_TURN = "FINISH_PLAYER_TURN";

		public const string GET_DISCARDED_CARDS = "GET_DISCARDED_CARDS";

		public const string GET_OPEN_CARDS = "GET_OPEN_CARDS";

		public const string GROUP_IN_HAND_CARDS = "GROUP_IN_HAND_CARDS";

		public const string MANUAL_REQUEST_FOR_TABLE_DATA = "MANUAL_REQUEST_FOR_TABLE_DATA";

		public const string GAME_RESULT = "GAME_RESULT";

		public const string TOGGLE_AUTO_PLAY = "TOGGLE_AUTO_PLAY";

		public const string DECK_RE_SHUFFLE = "DECK_RE_SHUFFLE";

		public const string REQUEST_MELD_CARD = "REQUEST_MELD_CARD";

		public const string MELD_CARD_RECEIVED = "MELD_CARD_RECEIVED";

		public const string MELD_CARD_DECLARE = "MELD_CARD_DECLARE";

		public const string PLAYER_EXTRA_TIME = "PLAYER_EXTRA_TIME";

		public const string PLAYER_DISCONNECTED = "PLAYER_DISCONNECTED";

		public const string PLAYER_REMOVED = "PLAYER_REMOVED";

		// TOURNAMENT EVENTS
		public const string TOURNAMENT_PLAYER_ELIMINATE = "TOURNAMENT_PLAYER_ELIMINATE";

		public const string TOURNAMENT_PLAYER_QUALIFIED = "TOURNAMENT_PLAYER_QUALIFIED";

		public const string TOURNAMENT_FINISHED = "TOURNAMENT_FINISHED";
	}

	/// <summary>
	/// Plain English texts. A few are fragments: the ones starting with a space give a full
	/// sentence when appended to a name, and TABLE_JOIN_CONFIRMATION ends ready for a value to
	/// follow.
	/// </summary>
	public class Message
	{
		public const string SLOW_CONNECTION = "Slow internet connection";
		
		public const string CONNECTING_TO_SERVER = "Connecting to server";

		public const string RE_CONNECTING_TO_SERVER = "Reconnecting to server";

		public const string LOGIN_PROGRESS = "Login, Please wait";

		public const string SIGN_UP_PROGRESS = "SignUp, Please wait";

		public const string TABLE_LEAVE_CONFIRMATION = "Are you sure you want to leave table?";

		/// <summary>
		/// Ends in a separator and a space, so appending GameSubType.POOL_RUMMY gives "Do you want
		/// to join game of type :- Pool".
		/// </summary>
		public const string TABLE_JOIN_CONFIRMATION = "Do you want to join game of type :- ";
		
		public const string FETCHING_DATA = "Fetching data";

		public const string RESETTING_PWD = "Resetting Password";

		public const string JOINING_GAME = "Joining game";

		public const string EMPTY_MOBILE_NUMBER = "Empty mobile ";

		public const string EMPTY_OTP = "Empty Otp";

		public const string SERVER_ERROR = "Otp server Error";

        public const string EMAIL_ADDRESS_NOT_VALID = "Email address not valid.";

		public const string ENTER_USER_NAME = "Please Enter Username";

		public const string ENTER_PASSWORD = "Please Enter Password";

		/// <summary>
		/// The length rules (4 characters for user names, 6 for passwords) exist here only as text.
		/// No constant in this file holds those numbers, so these strings have to be edited by hand
		/// if the limits change.
		/// </summary>
		public const string ENTER_VALID_USER_NAME = "Username must be minimum 4 character length";

        public const string ENTER_VALID_PASSWORD = "Password must be min 6 character lenght";

		public const string ENTER_VALID_PHONE = "Phone number not valid";

		/// <summary>
		/// NEXT_GAME_START and GAME_WILL_START end with no trailing space, unlike the
		/// name-following fragments, so anything appended needs its own separator.
		/// </summary>
		public const string NEXT_GAME_START = "Get Ready - Next Game will start in";

		public const string GAME_WAITING_FOR_RESULT = "Waiting for results";

		public const string JOKER_CAN_NOT_BE_PICKED = "Joker can't be picked";

		public const string LEAVING_TABLE = "Leaving table";

		public const string WAITING_FOR_PLAYER = "Waiting for player";

		public const string GAME_WILL_START = "Game will start in";

		public const string SEND_YOUR_CARD_GROUP = "Please send your cards group";

		public const string WAIT_FOR_VALID_CARDS = "Declared , please wait for validate cards";

		public const string WAIT_FOR_OTHER_PLAYER_RESULT = "Please wait for other players result";

		public const string WAIT_FOR_NEXT_GAME = "Please wait for next game";

		public const string SEATING_ON_TABLE = "Seating...";

		public const string WAIT_FOR_YOUR_TURN = "Please wait for your turn";

		public const string DICARD_A_CARD = "Please discard your card";

		public const string EXIT_APP_CONFIRMATION = "Do you want to close app ?";

		public const string ROTATE_TO_LANDSCAPE = "ROTATE YOUR DEVICE";
		
		public const string SWITCH_TO_FULL_SCREEN = "SWITCH TO FULL SCREEN";
		
		public const string YOU_REMOVED_FROM_GAME = "You have been removed from the Game";

		public const string NOT_CONNECTED_TO_SERVER = "You are not connected to server";

		public const string FORGOT_PASSWORD_ERROR = "Please enter valid email address, mobile number or your username";

		public const string LOGOUT = "Are you sure you want to logout from the game?";

		public const string REPORT_ERROR_MESSAGE = "Please enter valid details";

		public const string LAST_DEAL_MESSAGE = "Waiting for last deal data";

		public const string LOADING_DATA = "Loading data...";
		
		public const string SWITCH_TABLE = "Are you sure you want to switch this table?";

		public const string EMPTY_GAME_LIST = "No game list is available!";

		public const string REFRESH_TABLE = "Refreshing table...";

		/// <summary>
		/// Starts with a space, so a player name such as PlayerA plus this text reads "PlayerA won
		/// the toss and will play first."
		/// </summary>
		public const string WIN_TOSS = " won the toss and will play first.";

		public const string USER_KICK = "You've been logged out";

		public const string NO_GAME = "No Active Games";

		public const string NO_TOURNAMENT = "No tournament found for your selection, TRY AGAIN";

		public const string NO_JOINED_GAME = "No joined game is avialable.";

		public const string NO_JOINED_TOURNAMENT = "No joined tournament is avialable.";

		public const string DROP_GAME = "Are you sure you want to drop this game?";

		public const string ADVANCE_DROP_GAME = "Checking this option will drop your cards on your next turn.";

		public const string FINISH_GAME = "Are you sure you want to finish this game?";

		public const string TURN_OVER = "Your turn has been over! Try on next turn.";

		/// <summary>
		/// The 6 in this text matches CardGroupsMaxSize.For_Card13 but is typed out. Changing the
		/// limit there leaves this message stating the old number.
		/// </summary>
		public const string MAX_GROUP_WARNING = "Sorry, You can not create more than 6 groups";

		public const string JOINING_TOURNAMENT = "Joining Tournament";

		public const string UNJOINING_TOURNAMENT = "Unjoining Tournament";

		public const string DISCARDED_CARD_EMPTY = "No card discarded";

		public const string LOGGING_OUT = "Logging out";

		public const string LAST_DEAL_RESULT = "Last deal result is showing";

		public const string CARD_DECLARE_WARNING = "Are you sure you want to declare your cards?";

		public const string CARD_DECLARE_MESSAGE = "Please group your cards and declare.";

		/// <summary>
		/// Begins with a space like WIN_TOSS. WRONG_SHOW and DROP_GAME_MESSAGE below follow the
		/// same pattern of being appended after a player name.
		/// </summary>
		public const string OPPONENT_CARD_DECLARE_MESSAGE = " has declared. Please group your cards and declare.";

		public const string USER_LOGOUT_OTHER_DEVICE = "You already playing this game from another screen/device.";

		public const string WRONG_SHOW = " made invalid declaration";

		public const string DROP_GAME_MESSAGE = " dropped the game";

		public const string FORGOT_PWD_ERROR = "Some error occurred , please try again.";

		public const string JOIN_BACK = "Please let us know if you are still there. You will be put on auto-play if you do not respond.";

		public const string GOOGLE_SING_IN_ERROR = "Error occurred in google sign-in.";

		public const string GOOGLE_SING_IN_CANCELLED = "Google sign-in cancelled.";

		public const string CARD_SHUFFLE = "Please wait your cards is shuffling.";

		public const string FACEBOOK_ERROR = "Some error occurred in facebook login, try again";

		public const string ADD_CASH_PRO_VERSION = "Search IxleMex on www.google.com and download pro version to play cash game.";

		public const string ALLOW_LOCATION_IN_DEVICE_SETTINGS = "To play cash game allow location access in device's settings.";

		public const string LOCATION_NOT_FETCHED = "Fetching your device location, check whether location access allowed to This App in your device settings. OR wait for few minutes as device take some time to fetch location.";

		public const string GAME_NOT_AVAILABLE = "This game is not available.";

		public const string ACCEPT_YOU_18_YEAR_OLD = "Please accept that you are 18 years old.";

		public const string DO_YOU_WANT_TO_EXIT_APP = "Do you want to exit app ?";

		public const string ENTER_VALID_OTP = "Enter valid otp.";

		public const string ENTER_VALID_MOBILE = "Enter valid mobile number.";

		public const string UPDATING_SETTINGS = "Updating settings...";

		public const string NOTIFY_SERVER_NOT_REACHABLE = "Check your internet connection, game may MIS-BEHAVE in this mode.";

		public const string SENDING_REQUEST = "Please wait, sending request";

		public const string REWARD_AND_BONUS_TRANSACTION = "For Reward and Bonus Transaction, Please login to website.";

		public const string LOGGING_DUE_TO_SERVER_ERROR = "App will logout, some error occurred in fetching data.";

		public const string CONNECTION_TIME_ON_PICK_DISCARD_CARD = "It seems that you not connected to server, refresh table please...";

	}

	/// <summary>
	/// Short labels for buttons, list headers and tournament states. The six TOURNAMENT_* texts
	/// line up in order with the six TournamentStatus values, but no code here ties them together,
	/// so a new status needs a new text added by hand.
	/// </summary>
	public class UIText
	{
		public const string BUTTON_LEAVE_TITLE = "Leave";

		public const string BUTTON_OK_TITLE = "Ok";

		public const string BUTTON_YES_TITLE = "Yes";

		public const string BUTTON_CANCEL_TITLE = "Cancel";

		public const string BUTTON_JOIN_TITLE = "Join";

		public const string BUTTON_JOIN_BACK_TITLE = "Rejoin";

		public const string LIST_HEADER_DECKS_TITILE = "Decks";

		public const string LIST_HEADER_POINT_VALUE_TITILE = "Points Value";

		public const string LIST_HEADER_POOL_GAME_TYPE_TITILE = "Type";

		public const string LIST_HEADER_POOL_GAME_PRIZE_TITILE = "Prize";

		public const string LIST_HEADER_NO_OF_DEAL_TITLE = "Deals";

		public const string SWITCH_TABLE = "Switch Game Table";

		public const string REFRESH_TABLE = "Refresh Game Table";

		public const string ACCEPT = "Accept";

		public const string REJECT = "Reject";

		public const string TOURNAMENT_CREATED = "Registration will start soon!";

		public const string TOURNAMENT_RIGISTRATION_START = "Registration has been started";

		public const string TOURNAMENT_RIGISTRATION_CLOSED = "Registration has been closed";

		public const string TOURNAMENT_RUNNING = "Tournament is running";

		public const string TOURNAMENT_COMPLETED = "Tournament has been completed";

		public const string TOURNAMENT_REJECTED = "Tournament has been rejected";

		public const string BUTTON_REFRESH_TITLE = "Refersh";
	}

	/// <summary>
	/// Names of keys. Most values equal their upper-case member names, but responsePacket, PARAMS
	/// and CMD hold lower-case or camel-case text, and ENTRY_FEE and POINT_VALUE hold spaces where
	/// their member names have underscores.
	/// </summary>
	public class Key
	{
		
		public const string IS_DROP_AND_GO = "IS_DROP_AND_GO";

		public const string NAME = "NAME";

		public const string USER_ID = "USER_ID";

		public const string USER_NAME = "USER_NAME";

		public const string PASSWORD = "PASSWORD";

		public const string EMAIL = "EMAIL";

		public const string MOBILE = "MOBILE";

		public const string REFERRAL_CODE = "REFERRAL_CODE";

		public const string GAME_ID = "GAME_ID";

		public const string TABLE_EVENT_TYPE = "TABLE_EVENT_TYPE";

		public const string TABLE_ID = "TABLE_ID";

		public const string CARD_GROUPS = "CARD_GROUPS";

		public const string PICKED_CARD = "PICKED_CARD";

		public const string DISCARDED_CARD_BY_USER = "DISCARDED_CARD_BY_USER";

		public const string IS_CARD_PICKED_FROM_CLOSED_DECK = "IS_CARD_PICKED_FROM_CLOSED_DECK";

		public const string IS_DECLARE = "IS_DECLARE";



		/// <summary>
		/// RESPONSE_PACKET and responsePacket differ only in letter case and the underscore. C#
		/// string equality is case-sensitive by default, so they are two distinct keys.
		/// </summary>
		public const string RESPONSE_PACKET = "RESPONSE_PACKET";


		//This two keys are used for sfs parame

		public const string responsePacket = "responsePacket";

		
		/// <summary>
		/// PARAMS and CMD have lower-case values although their member names are upper case.
		/// Reading the member rather than retyping the text keeps the exact spelling.
		/// </summary>
		public const string PARAMS = "params";

		public const string CMD = "cmd";



		public const string SESSION_ID = "SESSION_ID";

		public const string WALLET_ID = "WALLET_ID";

		public const string ISSUE_TYPE = "ISSUE_TYPE";

		public const string COMMENT = "COMMENT";

		public const string DEVICE_TOKEN = "DEVICE_TOKEN";

		public const string DEVICE_TYPE = "DEVICE_TYPE";

		public const string USER_UNIQUE_ID = "USER_UNIQUE_ID";

		public const string USER_GAME_TOKEN = "USER_GAME_TOKEN";

		//TOURNAMENT KEYS
		public const string ACCEPT_FLAG = "ACCEPT_FLAG";

		public const string TOURNAMENT_DATA_EVENT_SUBTYPE = "TOURNAMENT_DATA_EVENT_SUBTYPE";

		public const string TOURNAMENT_CATEGORY_ID = "TOURNAMENT_CATEGORY_ID";

		public const string TOURNAMENT_ID = "TOURNAMENT_ID";

		public const string GAME_TYPE = "GAME_TYPE";

		public const string REDEEM_POINTS = "REDEEM_POINTS";

		public const string GAME_SUB_TYPE = "GAME_SUB_TYPE";

		public const string REQUEST_TYPE = "REQUEST_TYPE";

		//PLAYER_LEVEL
		public const string PLAYER_LEVEL = "PLAYER_LEVEL";

		//SOCIAL_LOGIN
		public const string SOCIAL_USER_ID = "SOCIAL_USER_ID";
		public const string SOCIAL_ACCOUNT_TYPE = "SOCIAL_ACCOUNT_TYPE";
		public const string FIRST_NAME = "FIRST_NAME";
		public const string LAST_NAME = "LAST_NAME";
		public const string PROFILE_PIC = "PROFILE_PIC";
		public const string LATITUDE = "LATITUDE";
		public const string LONGITUDE = "LONGITUDE";
		public const string DATE_OF_BIRTH = "DATE_OF_BIRTH";

		//CHAT KEYS
		public const string MESSSAGE = "MESSSAGE";
		/// <summary>
		/// Both the member names and the values here spell the word with three S letters, so the
		/// key text matches the member exactly.
		/// </summary>
		public const string MESSSAGE_ID = "MESSSAGE_ID";

		//GIFT_KEY
		public const string GIFT_IMG = "GIFT_IMG";
		public const string GIFT_CHIPS = "GIFT_CHIPS";
		public const string GIFT_ID = "GIFT_ID";
		public const string RECEIVER_ID = "RECEIVER_ID";
		public const string SENDER_ID = "SENDER_ID";
		public const string SEND_TO_ALL = "SEND_TO_ALL";
		public const string GIFT_GIF_IMG = "GIFT_GIF_IMG";
		public const string GIFT_SOUND = "GIFT_SOUND";

		//Request Otp
		public const string OTP = "OTP";

		//User settings key
		public const string SOUND = "SOUND";
		public const string VIBRATE = "VIBRATE";
		public const string SHOW_CHIPS = "SHOW_CHIPS";

		/// <summary>
		/// ENTRY_FEE and POINT_VALUE hold a space in their values, not the underscore used in their
		/// member names.
		/// </summary>
		public const string ENTRY_FEE = "ENTRY FEE";

		public const string SEAT = "SEAT";

		public const string POINT_VALUE = "POINT VALUE";

		public const string TITLE = "TITLE";

	}

	/// <summary>
	/// The two account type values equal their upper-case member names.
	/// </summary>
	public class SocialAccount
	{
		public const string FACEBOOK = "FACEBOOK";

		public const string GOOGLE = "GOOGLE";
	}

	/// <summary>
	/// Default keys specially for application
	/// </summary>
	public class DefaultKeys
	{
		/// <summary>
		/// These hold mixed-case text. Menu.MY_GAME_TRACKER has the same words in capitals, and
		/// case-sensitive comparison treats the two as different strings.
		/// </summary>
		public const string PREMIUM_TOURNAMENTS = "Premium tournaments";

		public const string MY_GAME_TRACKER = "My Game Tracker";
	}

	/// <summary>
	/// Method names in camelCase, unlike the upper-case commands in Request. The two
	/// settlePoolGameTransaction names carry step numbers 1 and 2 in their text.
	/// </summary>
	public class Api
	{
		public const string Register = "registerPlayer";

		public const string Login = "loginPlayer";

		public const string PlayerDetails = "getPlayerDetails";

		public const string GetBalance = "getBalance";

		public const string ForgotPwd = "forgotPassword";

		public const string GetAvailableGameList = "getAvailableGameList";

		public const string settlePoolGameTransactionStep1 = "settlePoolGameTransactionStep1";

		public const string settlePoolGameTransactionStep2 = "settlePoolGameTransactionStep2";

		public const string settlePointsGameTransaction = "settlePointsGameTransaction";

		public const string refreshFunChips = "refreshFunChips";

	}

	// Result codes used for classifying responses

	public class ResultCode
	{
		/// <summary>
		/// API_SUCCESS and API_FAILED are the strings "0" and "1", while SUCCESS and the error
		/// codes are ints. A result must be checked against the constant of matching type:
		/// comparing the string "0" with an int does not compile.
		/// </summary>
		public const string API_SUCCESS = "0";

		public const string API_FAILED = "1";

		public const int SUCCESS = 200;

		public const int CONNECTION_ERROR = 1;

		/// <summary>
		/// SFS_LOGIN_ERROR and LOGIN_ERROR are both 2, so a code of 2 cannot show which of them was
		/// meant. CONNECTION_ERROR is 1, the same digit as API_FAILED but an int rather than a
		/// string.
		/// </summary>
		public const int SFS_LOGIN_ERROR = 2;

		public const int LOGIN_ERROR = 2;
	}

	public class KpGameValues
	{
		/// <summary>
		/// A static field, not a const, so the 3 can be changed at run time and every later reader
		/// sees the new value. It is stored as the float 3.0f.
		/// </summary>
		public static float Splash_Time = 3;
	}

	/// <summary>
	/// Values are capitalised words such as "Cash". Under case-sensitive comparison they do not
	/// equal an all-upper-case spelling.
	/// </summary>
	public class GameType
	{
		public const string CASH = "Cash";

		public const string PRACTICE = "Practice";

		public const string TOURNAMENT = "Tournament";

		public const string BLIND = "Blind";
	}

	/// <summary>
	/// Values are the short words "Points", "Pool" and "Deals", not the member names. NONE is the
	/// text "NONE", unlike the "-1" used for NONE by the player size, point, pool and deal classes
	/// below.
	/// </summary>
	public class GameSubType
	{
		public const string POINTS_RUMMY = "Points";

		public const string POOL_RUMMY = "Pool";

		public const string DEAL_RUMMY = "Deals";

        public const string NONE = "NONE";
	}

	/// <summary>
	/// Numbers held as strings. The string "2" and the int 2 are different types, and text ordering
	/// would put "10" before "2". NONE is "-1".
	/// </summary>
	public class GamePlayerSize
	{
		public const string PLAYER_2 = "2";

		public const string PLAYER_4 = "4";

		public const string PLAYER_6 = "6";

		public const string NONE = "-1";
	}

	public class CardValue
	{
		public const string CARDS_13 = "13";
	}

	/// <summary>
	/// PointGame and DealGame repeat the exact strings of GamePlayerSize ("2", "4", "6", "-1"), so
	/// a bare value cannot show which of the three groups it came from.
	/// </summary>
	public class PointGame
	{
		public const string POINT_2 = "2";

		public const string POINT_4 = "4";

		public const string POINT_6 = "6";

		public const string NONE = "-1";
	}

	/// <summary>
	/// Two pool sizes, "101" and "201", plus "-1" for none.
	/// </summary>
	public class PoolGame
	{
		public const string POOL_101 = "101";

		public const string POOL_201 = "201";

		public const string NONE = "-1";
	}

	public class DealGame
	{
		public const string DEAL_2 = "2";

		public const string DEAL_4 = "4";

		public const string DEAL_6 = "6";

		public const string NONE = "-1";
	}

	/// <summary>
	/// Values repeat the member names exactly, RAGULAR spelling included, so a match has to use
	/// that spelling.
	/// </summary>
	public class TournamentType
	{
		public const string RAGULAR_FREE = "RAGULAR_FREE";

		public const string RAGULAR_CASH = "RAGULAR_CASH";

		public const string RAPID_FREE = "RAPID_FREE";

		public const string RAPID_CASH = "RAPID_CASH";
	}

	/// <summary>
	/// This class and the status classes after it hold string constants, not C# enums. Nothing
	/// limits a variable to these values, and a switch over them gets no check that every case is
	/// covered. Casing varies between groups, for example "None" here and "NONE" in ChairStateEnum.
	/// </summary>
	public class TableStatusEnum
	{
		public const string None = "None";

		public const string WaitingForPlayer = "WaitingForPlayer";

		public const string WaitingForGame = "WaitingForGame";

		public const string GameRunning = "GameRunning";

		public const string GameEnd = "GameEnd";
	}

	/// <summary>
	/// Casing is mixed within this one class: NONE and NOT_AVAILABLE are upper case, while Waiting
	/// and Playing are capitalised words.
	/// </summary>
	public class ChairStateEnum
	{
		public const string NONE = "NONE";

		public const string NOT_AVAILABLE = "NOT_AVAILABLE";

		public const string Waiting = "Waiting";

		public const string Playing = "Playing";
	}

	/// <summary>
	/// The members are listed from CutForSeat through dealing, turns and declare to the result, but
	/// as strings the values carry no order. Comparing them only tests equality.
	/// </summary>
	public class GameStatusEnum
	{
		public const string None = "None";

		public const string CutForSeat = "CutForSeat";

		public const string GameDealing = "GameDealing";

		public const string PlayerTurn = "PlayerTurn";

		public const string GameDeclare = "GameDeclare";

		public const string GameResult = "GameResult";
	}

	/// <summary>
	/// JOKER is listed as a fifth value next to the four suits.
	/// </summary>
	public class GameSuitEnum
	{
		public const string HEART = "HEART";

		public const string CLUB = "CLUB";

		public const string DIAMOND = "DIAMOND";

		public const string SPADE = "SPADE";

		public const string JOKER = "JOKER";
	}

	/// <summary>
	/// DROP and MIDDLE_DROP are separate values, so an equality check for one does not match the
	/// other.
	/// </summary>
	public class PlayerStatusEnum
	{
		public const string NONE = "NONE";

		public const string PLAYING = "PLAYING";

		public const string DROP = "DROP";

		public const string MIDDLE_DROP = "MIDDLE_DROP";

		public const string WRONG_SHOW = "WRONG_SHOW";

		public const string WINNER = "WINNER";

		public const string LOST = "LOST";
	}

	public class StateModeEnum
	{
		public const string NONE = "NONE";

		public const string ENTER = "ENTER";
	}

	/// <summary>
	/// NONE plus four timer states, each value equal to its member name.
	/// </summary>
	public class TurnStateEnum
	{
		public const string NONE = "NONE";

		public const string PLAYER_TURN_INITIAL_TIMER = "PLAYER_TURN_INITIAL_TIMER";

		public const string PLAYER_TURN_EXTRA_TIME = "PLAYER_TURN_EXTRA_TIME";

		public const string PLAYER_TURN_AUTO_PLAY_CONFIRMATION_TIME = "PLAYER_TURN_AUTO_PLAY_CONFIRMATION_TIME";

		public const string PLAYER_DECLARE_TIMER = "PLAYER_DECLARE_TIMER";
	}

	/// <summary>
	/// ISSUE_TYPE is the label, and ISSUE_1 to ISSUE_8 are eight choices numbered with no gap.
	/// </summary>
	public class ReportingIssue
	{
		public const string ISSUE_TYPE = "Issue Type";
        
        public const string ISSUE_1 = "Game Related";
        
        public const string ISSUE_2 = "Account Related";
        
        public const string ISSUE_3 = "Add Cash/Payment Related";
        
        public const string ISSUE_4 = "How to play Game?";
        
        public const string ISSUE_5 = "Points Rummy Related";
        
        public const string ISSUE_6 = "Add Cash Limits Related";
        
        public const string ISSUE_7 = "Promotions Related";
        
        public const string ISSUE_8 = "Other issues";
	}

	/// <summary>
	/// Pairs with PrefabName by member name but not always by value. DISCARDED_CARD_CELL,
	/// GAME_LIST_CELL, NOTIFICATION_CELL and others hold the same text in both classes.
	/// RESULT_CELL_13 is "ResultCell" here but "ResultCell-Row" there, and MY_JOINED_GAME_CELL,
	/// TOURNAMENT_LIST_CELL_MOBILE, PROMOTION_CELL_MOBILE and POOL_GAME_SCORE_BOARD also differ.
	/// Read each value from the class that matches its use.
	/// </summary>
	public class CellResueIdentifier
	{
		public const string RESULT_CELL_13 = "ResultCell";

		public const string DISCARDED_CARD_CELL = "CardCell";

		public const string GAME_LIST_CELL_MOBILE = "GameListCellMobile";

		public const string MY_JOINED_GAME_CELL = "JoinedGameCell";

		public const string TOURNAMENT_LIST_CELL_MOBILE = "TournamentListCellMobile";

		public const string PROMOTION_CELL_MOBILE = "PromotionCell";

		public const string GAME_PLAY_TAB_LIST = "GTabCell";

		public const string GAME_LIST_CELL = "GameListCell";

		public const string POOL_GAME_SCORE_BOARD = "PoolGameScoreCell";

		public const string POINT_GAME_SCORE_BOARD = "PointGameScoreCell";

		public const string NOTIFICATION_CELL = "NotificationCell";

		public const string RPS_CELL = "RPSCell";

		public const string ENTRY_FEE_CELL = "EntryFeeCell";

		public const string MENU_CELL = "MenuCell";

		public const string MY_GAMES_CELL = "MyGamesCell";

		public const string CHAT_ITEM_CELL = "ChatItemCell";

		public const string GIFT_ITEM_CELL = "GiftItemCell";

		public const string GAME_CELL = "GAME_CELL";

		public const string TOURNAMENT_CELL = "TOURNAMENT_CELL";
	}

	/// <summary>
	/// Besides the cell names, holds panel and container names. TOURNAMNET_CELL ("TournamentCell")
	/// and TOURNAMENT_CELL ("TOURNAMENT_CELL") are separate members with different values, told
	/// apart only by the swapped letters in their names.
	/// </summary>
	public class PrefabName
	{
		public const string RESULT_CELL_13 = "ResultCell-Row";
		
		public const string DISCARDED_CARD_CELL = "CardCell";

		public const string CARD = "Image-Card";

		public const string GAME_PLAY = "Panel-gameplay";

		public const string GAME_LIST_CELL_MOBILE = "GameListCellMobile";

		public const string MY_JOINED_GAME_CELL = "JoinedGameCellM";

		public const string TOURNAMENT_LIST_CELL_MOBILE = "TournamentListCellM";

		public const string PROMOTION_CELL_MOBILE = "PromotionCellM";

		public const string GAME_PLAY_TAB_LIST = "GTabCell";
		
		public const string GAME_LIST_CELL = "GameListCell";

		public const string POOL_GAME_SCORE_BOARD = "PoolGameScoreCell-row";

		public const string POINT_GAME_SCORE_BOARD = "PointGameScoreCell-row";

		public const string NOTIFICATION_CELL = "NotificationCell";

		public const string RPS_CELL = "RPSCell";

		public const string ENTRY_FEE_CELL = "EntryFeeCell";

		public const string MENU_CELL = "MenuCell";

		public const string MY_GAMES_CELL = "MyGamesCell";

		public const string TOURNAMNET_CELL = "TournamentCell";

		public const string TOURNAMNET_INFO_HEADER_CELL = "TournamentInfoHeaderCell";

		public const string TOURNAMNET_INFO_ROUND_CELL = "TournamentInfoRoundCell";

		public const string TOURNAMNET_INFO_CELL = "TournamentInfoCell";

		public const string MY_GAME_TRACKER_CELL = "MyGameTrackerCell";

		public const string RPS_CONTAINER = "RPS-Container";

		public const string MY_GAME_CONTAINER = "MyGameContainer";

		public const string MY_GAME_TRACKER_CONTAINER = "MyGameTrackerContainer";

		public const string LEVEL_INFO_CONTAINER = "LevelInfoContainer";

		public const string POOL_RUMMY_CONTAINER = "PoolRummyContainer";

		public const string TOURNAMENT_INFO_POPUP = "TournamentInfoPopup";

		public const string PANEL_GAME_RESULT = "Panel-game-result";
		
		public const string PANEL_REPORT_A_PROBLEM = "Panel-report-a-problem";
		
		public const string PANEL_ALERT = "Panel-alert";

		public const string PANEL_ALERT_CONGRATS = "Panel-alert-congrats";

		public const string PANEL_LOADING = "Panel-Loading-bg";

		public const string PANEL_POOL_GAME_SCORE_BOARD = "Panel-poolgame-score-board";

		public const string PANEL_POINT_GAME_SCORE_BOARD = "Panel-points-score-board";

		public const string PANEL_DISCARDED_CARD = "Panel-discarded-card";

		public const string PANEL_GAME_INFO = "Panel-game-info";

		public const string PANEL_GAME_PLAY_NAVIGATION = "Panel-gameplay-navigation";

		public const string PANEL_SETTING = "Panel-setting";

		public const string PANEL_TOAST = "Toast";

		public const string CHAT_ITEM = "ChatCell";

		public const string GIFT_ITEM = "GiftCell";

		public const string GAME_CELL = "GAME_CELL";

		public const string TOURNAMENT_CELL = "TOURNAMENT_CELL";

	}

	/// <summary>
	/// Bare image names with no folder or extension.
	/// </summary>
	public class ImageResourceName
	{
		public const string CARD_BG = "card-bg";

		public const string FINISH_CARD = "finish-card";

	}

	/// <summary>
	/// Every folder path ends in "/", so a bare name can be appended with no separator: PREFABS +
	/// PrefabName.PANEL_ALERT gives "prefabs/Panel-alert". All paths are relative and lower case
	/// except "Backgrounds".
	/// </summary>
	public class Resource_Location
	{
		public const string PREFABS = "prefabs/";

		public const string CARD = "images/cards/";

		public const string GAME_PLAY = "images/game-play/";

		public const string MENUS = "images/menus/";

		public const string MOBILE_RESOURCES = "images/mobile-resources/";

		public const string WEB_RESOURCES = "images/web-resources/";

		public const string PROFILE_PIC = "images/profile-pic/";
		
		public const string BACKGROUND_IMAGE = "images/Backgrounds/";
	}

	/// <summary>
	/// Plain state names. Nothing here checks that a matching animation state exists, so a
	/// misspelled value shows up only at run time. DeckAdujst keeps the same spelling in both its
	/// member name and its value.
	/// </summary>
	public class AnimationState
	{
		public const string STATE_CARD_GLOW = "GlowAnim";

		public const string CUT_FOR_SEAT_STATE = "DistributeCutForSeatCard";

		public const string PLAYER_TURN_TIME_OUT_STATE = "TurnTimeout";

		public const string PLAYER_TURN_TIME_OUT_EXTRA_STATE = "TurnTimeoutExtra";

		public const string PLAYER_TURN_DECLARE = "TurnDeclareAnim";

		public const string CutJokerMoveLeft = "CutJokerMoveLeft";

		public const string CutJokerMoveRightRotate  = "CutJokerMoveRightRotate";

		public const string CutJokerRotate90 = "CutJokerRotate90";

		public const string CutJokerFlip180 = "CutJokerFlip180";

		public const string CutJokerMoveRight = "CutJokerMoveRight";

		public const string OpenCardPickRotate = "OpenCardPickRotate";

		public const string OpenCardMoveUpRight = "OpenCardMoveUpRight";

		public const string OpenCardMoveRightRotate = "OpenCardMoveRightRotate";

		public const string DeckAdujst  = "DeckAdujst";

		public const string CardDistributionAnim  = "CardDistributionAnim";

	}

	/// <summary>
	/// Static fields that are built once, when the class is first used. They are not readonly, so
	/// assigning one changes it for every reader. PLAYER_DROPPED_COLOR uses 169/255, about 0.663,
	/// for red, green and blue with alpha 0.5, which gives a half-transparent grey.
	/// </summary>
	public class Colors
	{
		public static Color PLAYER_DROPPED_COLOR = new Color(169f / 255f, 169f / 255f, 169f / 255f, 0.5f);

		/// <summary>
		/// Red is 94/255, about 0.369, with green and blue at 0.
		/// </summary>
		public static Color TOGGLE_TEXT_COLOR = new Color(94f / 255f, 0, 0, 255);

        public static Color TOGGLE_GAME_SUB_TYPE_UNCHECK_COLOR = Color.black;

        public static Color TOGGLE_GAME_SUB_TYPE_CHECK_COLOR = Color.white;

        public static Color TOGGLE_PLAYER_TEXT_COLOR = Color.black;
	}
    
    /// <summary>
    /// Seven states numbered 0 to 6, with NONE last at 6. An int left at its default 0 therefore
    /// reads as BUTTON_STATE_SORT rather than NONE.
    /// </summary>
    public class GamePlay_Bottom_ButtonState
    {
        public const int BUTTON_STATE_SORT = 0;
        
        public const int BUTTON_STATE_GROUP = 1;
        
        public const int BUTTON_STATE_DROP = 2;
        
        public const int BUTTON_STATE_DROP_SORT = 3;
        
        public const int BUTTON_STATE_DROP_GROUP = 4;
        
        public const int BUTTON_STATE_FINISH_DISCARD = 5;
        
        public const int BUTTON_STATE_NONE = 6;
    }

    public class CardGroupsMaxSize
    {
        /// <summary>
        /// The same limit of 6 appears as text in Message.MAX_GROUP_WARNING, so the two have to be
        /// kept in step.
        /// </summary>
        public const int For_Card13 = 6;
    }

    /// <summary>
    /// The values are spelled like Unity's platform define symbols, but here they are ordinary
    /// strings, not conditions for compilation. UNKNOWN_DEVICE is the one value with no such
    /// symbol.
    /// </summary>
    public class DeviceTypes
    {
    	public const string UNKNOWN_DEVICE = "UNKNOWN_DEVICE";

		public const string UNITY_IOS = "UNITY_IOS";

		public const string UNITY_ANDROID = "UNITY_ANDROID";

		public const string UNITY_STANDALONE_OSX = "UNITY_STANDALONE_OSX";

		public const string UNITY_STANDALONE_WIN = "UNITY_STANDALONE_WIN";
        
        public const string UNITY_WEBGL = "UNITY_WEBGL";
    }

    /// <summary>
    /// Upper-case titles. DEAL_GAME_HELP holds "DEAL RUMMY HELP", so its member name and its text
    /// differ in one word.
    /// </summary>
    public class Help
    {
        public const string GAME_HELP = "GAME HELP";
        
        public const string CASH_GAME_HELP = "CASH GAME HELP";
        
        public const string GAME_INFO = "GAME INFO";
        
        public const string POOL_RUMMY_HELP = "POOL RUMMY HELP";
        
        public const string POINT_RUMMY_HELP = "POINT RUMMY HELP";
        
        public const string DEAL_GAME_HELP = "DEAL RUMMY HELP";
        
        public const string TOURNAMENT_GAME_HELP = "TOURNAMENT HELP";
    }

    /// <summary>
    /// Each address is written out in full rather than built from BASE_URL or BASE_URL_S3, so
    /// moving a host means editing every entry. Two pairs hold identical addresses: HELP and
    /// GAME_HELP, and LEARN_RUMMY and GAME_INFO.
    /// </summary>
    public class Url
    {
        public const string BASE_URL_S3 = "https://media-bucket.example/";

        public const string BASE_URL = "https://game-server.example/mobile_app/";

		public const string AVATAR_IMAGE_PATH = "https://media-bucket.example/admin/avatars/";
        
		public const string ADMIN_UPLOAD_IMAGE_PATH = "https://media-bucket.example/admin/uploads/";

		public const string API_BASE_URL = "https://game-server.example/mobile_app/api/";

		public const string IMAGE_DOWNLOAD_URL = "https://game-server.example/admin/uploads/";

		public const string ACCOUNT_DETAILS = "https://game-server.example/mobile_app/account";

		public const string ACCOUNT_OVERVIEW = "https://game-server.example/mobile_app/account_overview";

		public const string VIEW_TRANSACTION = "https://game-server.example/mobile_app/transactions";

		public const string DEPOSIT_CASH = "https://game-server.example/mobile_app/deposit";

		public const string DEPOSIT_HISTORY = "https://game-server.example/mobile_app/deposit_history";

		public const string WITHDRAW_CASH = "https://game-server.example/mobile_app/withdraw";

		public const string WITHDRAW_TRANSACTIONS = "https://game-server.example/mobile_app/withdraw_transactions";

		public const string PREFERENCES = "https://game-server.example/mobile_app/preferences";

		public const string UPLOADED_DOCUMENTS = "https://game-server.example/mobile_app/uploaded_documents";

		public const string BRING_A_FRIEND = "https://game-server.example/mobile_app/bring_a_friend";

		public const string PROMOTIONS = "https://game-server.example/mobile_app/promotions";

		public const string LEARN_RUMMY = "https://game-server.example/mobile_app/how_to_play";

		public const string HELP = "https://game-server.example/mobile_app/help";

		public const string GAME_HELP = "https://game-server.example/mobile_app/help";

        public const string GAME_INFO = "https://game-server.example/mobile_app/how_to_play";

        public const string RPS_TRANSACTION = "https://game-server.example/mobile_app/rps_transactions";

        public const string BONUS_TRANSACTION = "https://game-server.example/mobile_app/bonus_transactions";

		public const string APPSTORE_UNITY_ANDROID_LIGHT_URL = "https://play.google.com/store/apps/details?id=com.example.lite";

		public const string UNITY_IOS_PRO_URL = "https://play.google.com/";

		public const string UNITY_ANDROID_PRO_URL = "https://game-server.example/app.apk";

		public const string TERMS_AND_CONDITIONS = "https://game-server.example/mobile_app/terms_and_conditions";

		public const string GET_OTP_VERIFY = "https://game-server.example/mobile_app/register/verify_otp";

		public const string GET_LOGIN_WITH_OTP = "https://game-server.example/mobile_app/register/get_otp";

		public const string FORGOT_PWD = "https://game-server.example/mobile_app/forgot_password";

		public const string REEDEM_RPS = "https://game-server.example/mobile_app/rps";

		public const string LEVEL_INFO = "https://game-server.example/mobile_app/level_info";

		public const string TOURNAMENT_LIST = "https://game-server.example/mobile_app/tournament";

		public const string Notification = "https://game-server.example/mobile_app/notification";

		public const string SUPPORT = "https://game-server.example/mobile_app/contact_us";

		public const string SLIDE_BANNER = "https://game-server.example/mobile_app/banner";

		public const string TOURNAMENT_DETAILS = "https://game-server.example/mobile_app/tournament_details";

    }

    /// <summary>
    /// Five sub-types whose values equal their member names.
    /// </summary>
    public class TournamentEventSubType
	{
		public const string TOURNAMENT_TYPE = "TOURNAMENT_TYPE";

		public const string TOURNAMENT_LIST = "TOURNAMENT_LIST";

		public const string JOIN = "JOIN";

		public const string UN_JOIN = "UN_JOIN";

		public const string TOURNAMENT_STATUS_CHANGED = "TOURNAMENT_STATUS_CHANGED";
	}

	/// <summary>
	/// Values are capitalised words joined by underscores, such as Registration_Start, a casing
	/// style different from the upper case and camelCase used elsewhere in this file.
	/// Case-sensitive comparisons must match it exactly.
	/// </summary>
	public class TournamentStatus
	{
		public const string Created = "Created";

		public const string Registration_Start = "Registration_Start";

		public const string Registration_Closed = "Registration_Closed";

		public const string Running = "Running";

		public const string Completed = "Completed";

		public const string Rejected = "Rejected";
	}

	/// <summary>
	/// Like CardValue.CARDS_13, a one-member class that holds a number as a string.
	/// </summary>
	public class DeckValue
	{
        public const string DECK_2 = "2";
	}

	/// <summary>
	/// The card tags equal their member names, but the container tags use short lower-case forms
	/// such as "cards_cnt_active".
	/// </summary>
	public class TAG
	{
		public const string CARD_SELECTED = "CARD_SELECTED";

		public const string CARD_NOT_SELECTED = "CARD_NOT_SELECTED";

		public const string CARDS_CONTAINER_ACTIVE = "cards_cnt_active";

		public const string CARDS_CONTAINER_IN_ACTIVE = "cards_cnt_inactive";
	}

	/// <summary>
	/// Short lower-case path segments with no slashes.
	/// </summary>
	public class WEB_VIEW_PATH
	{
		public const string SLIDE_BANNER = "slidebanner";

		public const string TOURNAMENT_TAKE_SEAT = "tournament";
	}

    public class DeepLinksKeys
    {
        public const string referral_code = "referral_code";
    }

    /// <summary>
    /// Values hold spaces and capitalised words, so they differ from the member names, which use
    /// underscores.
    /// </summary>
    public class PromotionDisplayIn
	{
		public const string Desktop_Website_After_Login_Success = "Desktop Website After Login Success";

		public const string Promotions = "Promotions";

		public const string Refer_And_Earn = "Refer And Earn";

		public const string Mobile_Website = "Mobile Website";

		public const string Desktop_Website = "Desktop Website";

		public const string Leader_Board = "Leader Board";
	}

	/// <summary>
	/// A real enum with explicit values 1 and 2. No member is 0, so a field left at its default
	/// holds 0, which matches neither SYNC_MODE nor ASYNC_MODE.
	/// </summary>
	public enum Kp_REQUEST_LOAD_MODE
	{
		SYNC_MODE = 1,

		ASYNC_MODE = 2
	}

	/// <summary>
	/// Menu titles used in the application
	/// </summary>
	public static class Menu {

		/// <summary>
		/// Menu is the only static class here, so it cannot be instantiated. Most entries are
		/// display titles, but NOTIFICATION, SUPPORT, REEDEM_RPS and FORGOT_PWD hold their own
		/// member names in capitals.
		/// </summary>
		public const string MY_ACCOUNT = "Account";

        public const string MY_GAMES = "Joined Games";

		public const string TOURNAMENTS = "Tournaments";

        public const string BRING_A_FRIEND = "Invite Friend";

        public const string PROMOTIONS = "Promotion";

		public const string MY_GAME_TRACKER = "MY GAME TRACKER";

		public const string LEARN_RUMMY = "LEARN RUMMY";

		public const string HELP = "Help";

		public const string LOGOUT = "Logout";

		public const string ACCOUNT_DETAILS = "Profile";

		public const string ACCOUNT_OVERVIEW = "Brief";

		public const string VIEW_TRANSACTION = "Transactions";

		public const string DEPOSIT_CASH = "Add Cash";

		public const string DEPOSIT_HISTORY = "Deposit History";

		public const string WITHDRAW_CASH = "Withdraw";

		public const string WITHDRAW_TRANSACTIONS = "WithDraw Transactions";

		public const string PREFERENCES = "Settings";

		public const string UPLOADED_DOCUMENTS = "Documents";

        public const string BONUS_TRANSACTION = "Bonus Transactions";

        public const string BONUS_AVAILABLE = "Bonus";

		/// <summary>
		/// RPS_TRANSACTION and RPS_INFO share the text "Reward Transactions", so the title alone
		/// cannot show which entry it came from.
		/// </summary>
		public const string RPS_TRANSACTION = "Reward Transactions";

		public const string RPS_INFO = "Reward Transactions";

		public const string LEVEL_INFO = "Level Info";

		public const string NOTIFICATION = "NOTIFICATION";

		public const string SUPPORT = "SUPPORT";

		public const string REEDEM_RPS = "REEDEM_RPS";

		public const string FORGOT_PWD = "FORGOT_PWD";
	}
}
