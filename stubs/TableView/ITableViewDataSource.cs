// Stand-in for the Unity TableView library (Assets.Scripts.TableView): the data-source interface, exactly the members the scripts implement.
namespace Assets.Scripts.TableView
{
    public interface ITableViewDataSource
    {
        int NumberOfRowsInTableView(TableView tableView);
        float SizeForRowInTableView(TableView tableView, int row);
        TableViewCell CellForRowInTableView(TableView tableView, int row);
    }
}
