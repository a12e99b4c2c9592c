using System.Collections;
using UnityEngine;
using Assets.Scripts.TableView;

/// <summary>
/// Base of the project's screens and panels: show / hide, and the TableView helpers the list screens share.
/// </summary>
public class KpBaseMono : MonoBehaviour
{
    /// <summary>
    /// Activates the GameObject.
    /// </summary>
    public void Show()
    {
        KpCommon_Mono_Functions.Show(gameObject);
    }

    /// <summary>
    /// Deactivates the GameObject (keeps it).
    /// </summary>
    public void Hide()
    {
        Hide(false);
    }

    /// <summary>
    /// Deactivates the GameObject, and destroys it when isDestroy is true.
    /// </summary>
    public void Hide(bool isDestroy)
    {
        KpCommon_Mono_Functions.Hide(gameObject, isDestroy);
    }

    /// <summary>
    /// Makes pObj (the screen itself) the data source and the delegate of the table view.
    /// </summary>
    public void SetTableViewDelegate<T>(T pObj, TableView pTableView) where T : ITableViewDataSource, ITableViewDelegate
    {
        if (pTableView == null)
        {
            return;
        }
        pTableView.DataSource = pObj;
        pTableView.Delegate = pObj;
    }

    /// <summary>
    /// Loads the cell prefab (Resources "prefabs/" + pPrefabName), registers it with the table view under the reuse
    /// identifier the data source later asks ReusableCellForRow for, and returns the prefab (its RectTransform gives the row height).
    /// </summary>
    public GameObject RegisterTableViewCell(TableView pTableView, string pReuseIdentifier, string pPrefabName)
    {
        GameObject prefab = KpCommon_Mono_Functions.LoadPrefab(pPrefabName);
        if (prefab == null)
        {
            Debug.Log("RegisterTableViewCell: prefab not found " + pPrefabName);
        }
        if (pTableView != null)
        {
            pTableView.RegisterPrefabForCellReuseIdentifier(prefab, pReuseIdentifier);
        }
        return prefab;
    }

    /// <summary>
    /// Reloads the table view on the next frame (the data set in this frame is complete by then).
    /// </summary>
    public void DelayReloadTable(TableView pTableView)
    {
        if (pTableView == null)
        {
            return;
        }
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ReloadTableNextFrame(pTableView));
        }
        else
        {
            // a coroutine can't run on an inactive object: reload now, so the rows are there when it is shown
            pTableView.ReloadData();
        }
    }

    IEnumerator ReloadTableNextFrame(TableView pTableView)
    {
        yield return null;
        if (pTableView != null)
        {
            pTableView.ReloadData();
        }
    }
}
