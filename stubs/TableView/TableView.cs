// Stand-in for the Unity TableView library (Assets.Scripts.TableView; plain, nothing drawn or scrolled): asks its data
// source for rows, sizes and cells on ReloadData, parents the cells under itself in row order, keeps a reuse pool keyed by
// the reuse id a cell was asked for with, and reports a click on a cell's Button to Delegate.TableViewDidSelectCellForRow.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.TableView
{
    public class TableView : MonoBehaviour
    {
        public ITableViewDataSource DataSource { get; set; }
        public ITableViewDelegate Delegate { get; set; }

        private readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private readonly Dictionary<string, List<TableViewCell>> pool = new Dictionary<string, List<TableViewCell>>();
        private readonly Dictionary<TableViewCell, string> reuseIdOf = new Dictionary<TableViewCell, string>();
        private readonly Dictionary<TableViewCell, int> rowOf = new Dictionary<TableViewCell, int>();
        private readonly List<TableViewCell> visibleCells = new List<TableViewCell>();
        private readonly HashSet<TableViewCell> clickHooked = new HashSet<TableViewCell>();

        // Called by KpBaseMono.RegisterTableViewCell: the prefab new cells of this reuse id are made from.
        public void RegisterPrefabForCellReuseIdentifier(GameObject prefab, string reuseIdentifier)
        {
            prefabs[reuseIdentifier] = prefab;
        }

        // A pooled cell asked for earlier with the same id, else a new instance of the prefab registered for it.
        public TableViewCell ReusableCellForRow(string reuseIdentifier, int row)
        {
            List<TableViewCell> cells;
            if (pool.TryGetValue(reuseIdentifier, out cells))
            {
                while (cells.Count > 0)
                {
                    TableViewCell pooled = cells[cells.Count - 1];
                    cells.RemoveAt(cells.Count - 1);
                    if (pooled != null)
                    {
                        pooled.gameObject.SetActive(true);
                        return pooled;
                    }
                }
            }

            GameObject prefab;
            if (!prefabs.TryGetValue(reuseIdentifier, out prefab) || prefab == null)
            {
                Debug.Log("TableView " + name + ": no prefab registered for reuse id " + reuseIdentifier);
                return null;
            }
            GameObject instance = Instantiate(prefab);
            instance.transform.SetParent(transform, false);
            instance.SetActive(true);
            TableViewCell cell = instance.GetComponent<TableViewCell>();
            if (cell == null)
            {
                Debug.Log("TableView " + name + ": prefab " + prefab.name + " has no TableViewCell");
                return null;
            }
            reuseIdOf[cell] = reuseIdentifier;
            return cell;
        }

        public void ReloadData()
        {
            foreach (TableViewCell old in visibleCells)
            {
                if (old == null) continue;
                old.gameObject.SetActive(false);
                string id;
                if (!reuseIdOf.TryGetValue(old, out id)) continue;
                List<TableViewCell> cells;
                if (!pool.TryGetValue(id, out cells))
                {
                    cells = new List<TableViewCell>();
                    pool[id] = cells;
                }
                if (!cells.Contains(old)) cells.Add(old);
            }
            visibleCells.Clear();
            rowOf.Clear();

            if (DataSource == null) return;

            int rows = DataSource.NumberOfRowsInTableView(this);
            for (int row = 0; row < rows; row++)
            {
                float size = DataSource.SizeForRowInTableView(this, row);
                TableViewCell cell = DataSource.CellForRowInTableView(this, row);
                if (cell == null) continue;
                cell.transform.SetParent(transform, false);
                cell.transform.SetSiblingIndex(transform.childCount - 1);
                cell.gameObject.SetActive(true);
                RectTransform rect = cell.transform as RectTransform;
                if (rect != null) rect.sizeDelta = new Vector2(rect.sizeDelta.x, size);
                visibleCells.Add(cell);
                rowOf[cell] = row;
                HookClick(cell);
            }
        }

        // The cell's Button (one is added when the cell has none) reports a click as a selection of its current row.
        private void HookClick(TableViewCell cell)
        {
            if (clickHooked.Contains(cell)) return;
            clickHooked.Add(cell);
            Button button = cell.GetComponent<Button>();
            if (button == null) button = cell.gameObject.AddComponent<Button>();
            button.onClick.AddListener(() =>
            {
                int row;
                if (cell == null || !rowOf.TryGetValue(cell, out row)) return;
                cell.SetSelected();
                if (Delegate != null) Delegate.TableViewDidSelectCellForRow(this, row);
            });
        }
    }
}
