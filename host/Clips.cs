// What the animation clips would hold: the events each state calls back (methods on the Animator's GameObject).
// Times are the clips' lengths as a player would see them (a quarter turn at half time); states without events are not listed
// (GlowAnim, TurnTimeout, TurnTimeoutExtra, TurnDeclareAnim: the Animator records them, nothing calls back).
using UnityStandIn;

namespace Host
{
    using Player = UnityStandIn.Player;

    public static class Clips
    {
        public static void Register()
        {
            // CutForSeatContainer (its own Animator)
            Player.RegisterClip("DistributeCutForSeatCard", new ClipEvent(1f, "PlayDistributeCutForSeatCardAnim_Finished"));
            // DeckCardsContainer's Animator, beside CutJokerAnimation, OpenCardAnimation and DeckAdjustAnim
            Player.RegisterClip("CutJokerMoveRightRotate",
                new ClipEvent(0.25f, "CutJokerMoveRightRotate_90_Finished"),
                new ClipEvent(0.5f, "CutJokerMoveRightRotateFinished"));
            Player.RegisterClip("OpenCardMoveRightRotate",
                new ClipEvent(0.25f, "OpenCardMoveRightRotate_90_Finished"),
                new ClipEvent(0.5f, "OpenCardMoveRightRotateFinished"));
            Player.RegisterClip("DeckAdujst", new ClipEvent(0.5f, "DeckAdjustFinished"));
        }
    }
}
