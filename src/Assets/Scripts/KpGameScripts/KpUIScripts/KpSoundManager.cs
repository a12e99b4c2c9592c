/*
 * Central sound player that stays alive across scene loads. The first instance registers itself in
 * the static Instance, and any later copy destroys its own GameObject. Callers use Instance to
 * start or stop one of eleven inspector-assigned AudioSources. Every Play method starts its clip
 * only when the player's info packet has been loaded and its getSound setting is on; while either
 * object is null, nothing plays. The turn and extra-timer sounds also vibrate the device when they
 * start, and passing false stops those clips whatever the sound setting. StopAllSound halts every
 * source at once.
 */
using UnityEngine;

public class KpSoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run, and kept while that object lives; other scripts reach the
    /// manager only through it.
    /// </summary>
    public static KpSoundManager Instance;

    /// <summary>
    /// Each source must be assigned in the inspector; a method that touches an unassigned source
    /// throws when it is called.
    /// </summary>
    public AudioSource AS_Click, AS_Card_Pick_Discard, AS_Turn, AS_Extra_Timer, AS_CardDealing, AS_Congrulation, AS_Game_Will_Start_Soon, AS_Wait_For_Turn, AS_Wait_For_Player, AS_Better_Luck_Next_Time, AS_Wrong_Declare;

    private void Awake()
    {
        // The first manager to wake becomes the shared one; a second one finds Instance already
        // set to a different object.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            // A duplicate removes its whole GameObject so that Instance keeps pointing at the
            // first manager.
            Destroy(gameObject);
        }

        // Keeps the object across scene loads so the Instance reference stays valid after a scene
        // change.
        DontDestroyOnLoad(gameObject);
    }

    public void Play_AS_Click()
    {
        // Both null checks guard the getSound call, so clicks stay silent until the player's info
        // response is present.
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Click.Play();
            }
        }
    }

    public void Play_AS_Card_Pick_Discard()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Card_Pick_Discard.Play();
            }
        }
    }

    /// <summary>
    /// IsPlay true starts the clip, subject to the sound setting; false stops it.
    /// </summary>
    public void Play_AS_Turn(bool IsPlay)
    {
        if (IsPlay)
        {
            if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
            {
                if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
                {
                    AS_Turn.Play();

                    // The device vibrates only together with the sound, so with sound turned off
                    // it does not vibrate either.
                    KpCommon_Functions.Vibrate();
                }
            }
        }
        else
        {
            // Stopping skips the sound-setting check, so a clip started before sound was turned
            // off can still be stopped.
            AS_Turn.Stop();
        }
    }

    public void Play_AS_Extra_Timer(bool IsPlay)
    {
        if (IsPlay)
        {
            if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
            {
                if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
                {
                    AS_Extra_Timer.Play();

                    KpCommon_Functions.Vibrate();
                }
            }
        }
        else
        {
            AS_Extra_Timer.Stop();
        }
    }

    /// <summary>
    /// Uses the AS_Congrulation source; no win or loss choice is made here.
    /// </summary>
    public void Play_AS_GameResult()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Congrulation.Play();
            }
        }
    }

    public void Play_AS_Game_Will_Start_Soon()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Game_Will_Start_Soon.Play();
            }
        }
    }

    public void Play_AS_Wait_For_Turn()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Wait_For_Turn.Play();
            }
        }
    }

    public void Play_AS_Wait_For_Player()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Wait_For_Player.Play();
            }
        }
    }

    public void Play_AS_CardDealing()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_CardDealing.Play();
            }
        }
    }

    public void Play_AS_Better_Luck_Next_Time()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Better_Luck_Next_Time.Play();
            }
        }
    }

    public void Play_AS_Wrong_Declare()
    {
        if (KpGlobalData.PlayerInfoData != null && KpGlobalData.PlayerInfoData.responsePacket != null)
        {
            if (KpGlobalData.PlayerInfoData.responsePacket.getSound())
            {
                AS_Wrong_Declare.Play();
            }
        }
    }

    /// <summary>
    /// Stops all eleven sources, including ones that were never started; the order of the calls
    /// makes no difference.
    /// </summary>
    public void StopAllSound()
    {
        AS_Click.Stop();
        AS_Card_Pick_Discard.Stop();
        AS_Turn.Stop();
        AS_Extra_Timer.Stop();
        AS_Congrulation.Stop();
        AS_Game_Will_Start_Soon.Stop();
        AS_CardDealing.Stop();
        AS_Wait_For_Player.Stop();
        AS_Wait_For_Turn.Stop();
        AS_Better_Luck_Next_Time.Stop();
        AS_Wrong_Declare.Stop();
    }
}
