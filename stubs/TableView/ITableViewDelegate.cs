// Stand-in for the Unity TableView library (Assets.Scripts.TableView): the delegate interface, exactly the members the scripts implement.
namespace Assets.Scripts.TableView
{
    public interface ITableViewDelegate
    {
        void TableViewDidHighlightCellForRow(TableView tableView, int row);
        void TableViewDidSelectCellForRow(TableView tableView, int row);
    }
}
