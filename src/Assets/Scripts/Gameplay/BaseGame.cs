using UnityEngine;

/// <summary>
/// Base of the game table's widgets: the link to the GamePlay (one per joined table) they belong to.
/// </summary>
public class BaseGame : KpBaseMono
{
    // not serialized: set in code, else found among the parents (cards and containers made at run time)
    private GamePlay mGamePlayObj;

    /// <summary>
    /// The owning GamePlay: the one assigned, else the nearest GamePlay among the parents.
    /// </summary>
    public GamePlay GamePlayObj
    {
        get
        {
            if (mGamePlayObj == null)
            {
                // The result is cached. Passing true also finds a GamePlay on an inactive parent.
                mGamePlayObj = GetComponentInParent<GamePlay>(true);
            }
            return mGamePlayObj;
        }
        set
        {
            // Assigning null makes the next read search the parents again.
            mGamePlayObj = value;
        }
    }
}
