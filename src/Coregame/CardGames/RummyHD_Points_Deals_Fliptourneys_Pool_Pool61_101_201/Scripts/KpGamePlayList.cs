/*
 * Holds GamePlay tables in an untyped ArrayList and offers lookups by table id or game id, each
 * returning the first match or null, plus helpers that mark a table as selected. Activation sets
 * IsSelected, enables the GameObject and moves it to z 0, while Deactivate_All clears IsSelected
 * and moves every table to the given z without disabling it.
 */
using System.Collections;
using UnityEngine;


public class KpGamePlayList : ArrayList
{
    /// <summary>
    /// Returns null for a null id. Elements that are not GamePlay, or that have no TableId, are
    /// skipped, and ids are matched with KpCommon_Functions.Compare.
    /// </summary>
    public GamePlay Get_Obj_With_TableId(string pTableId)
    {
        GamePlay tmp_resultantObj = null;
        if (pTableId != null)
        {
            for (int i = 0; i < this.Count; i++)
            {
                GamePlay tmp_TableRcrd = this[i] as GamePlay;
                if (tmp_TableRcrd != null && tmp_TableRcrd.TableId != null)
                {
                    if (KpCommon_Functions.Compare(tmp_TableRcrd.TableId, pTableId))
                    {
                        tmp_resultantObj = tmp_TableRcrd;
                        break;
                    }
                }
            }
        }
        return tmp_resultantObj;
    }

    public GamePlay Get_Obj_With_GameId(string pGameId)
    {
        GamePlay tmp_resultantObj = null;
        for (int i = 0; i < this.Count; i++)
        {
            GamePlay tmp_TableRcrd = this[i] as GamePlay;
            if (KpCommon_Functions.Compare(tmp_TableRcrd.GameId, pGameId))
            {
                tmp_resultantObj = tmp_TableRcrd;
                break;
            }
        }
        return tmp_resultantObj;
    }

    public void Deactivate_All(float GamePlay_Z_Order)
    {
        for (int i = 0; i < this.Count; i++)
        {
            GamePlay tmp_obj = this[i] as GamePlay;
            tmp_obj.IsSelected = false;
            tmp_obj.transform.position = new Vector3(tmp_obj.transform.position.x, tmp_obj.transform.position.y, GamePlay_Z_Order);
        }
    }

    /// <summary>
    /// pIndex must lie in 0..Count-1; ArrayList throws otherwise.
    /// </summary>
    public void Activate_AtIndex(int pIndex)
    {
        GamePlay tmp_obj = this[pIndex] as GamePlay;
        tmp_obj.IsSelected = true;
        tmp_obj.gameObject.SetActive(true);
        tmp_obj.transform.position = new Vector3(tmp_obj.transform.position.x, tmp_obj.transform.position.y, 0);
    }

    public void Activate_Obj(GamePlay pObj)
    {
        pObj.IsSelected = true;
        pObj.gameObject.SetActive(true);
        pObj.transform.position = new Vector3(pObj.transform.position.x, pObj.transform.position.y, 0);
    }
}
