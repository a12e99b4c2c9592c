// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the host's setting of the account a login signs in with.
namespace Facebook.Unity
{
    public static class StandInAccount
    {
        // "id|first|last|email"; null or empty: every login is refused (cancelled).
        public static string Profile;
    }
}
