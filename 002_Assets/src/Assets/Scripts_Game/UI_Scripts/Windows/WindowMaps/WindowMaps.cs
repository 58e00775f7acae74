/*
 * Fills the maps window with one widget per level for the argument's game mode, laid out in nested
 * grids. ReadParameter clears the root grid and rebuilds it. Each widget gets a MapWidgetArg whose
 * scene name is a mode prefix plus a level number. On hide, the argument's Close runs before the
 * base hide.
 */
using UnityEngine;
using com.VelteRel;

public class WindowMaps : NGUIWindow {

	public MapWidget MapWidgetPrefab;
	public UIGrid RootGrid;
	public string PrefixMap = "map";
	public string PrefixMapSingle = "story";

    public IWindowMapsArg Parameter
    {
        get { return (IWindowMapsArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // Old pages are destroyed so that reopening the window does not stack duplicates. Destroy
        // is deferred to the end of the frame, so childCount stays stable during this loop.
        for (int i = 0; i < RootGrid.transform.childCount; i++)
        {
            Destroy(RootGrid.transform.GetChild(i).gameObject);
        }

		CreateMapWidgets();
    }

	private void CreateMapWidgets()
	{
        Debug.Log(Parameter.GetGameMode());
		Game.Account.GetAccountData();

		UIGrid gridVertical = null;
		UIGrid gridHorizontal = null;
        int count = 0;
        // Modes other than Single and PveStory leave count at zero, so no widgets are made.
        if (Parameter.GetGameMode() == GameMode.Single)
            count = LevelsManager.NumberOfMaps;
        else if (Parameter.GetGameMode() == GameMode.PveStory)
		    count = LevelsManagerSingle.GetLevelsCount(-1);

		for (int i = 0; i < count; i++)
		{
			// Each vertical grid is a page of 15 maps in three rows of five. With i 0, page one
			// and row one start; with i 5, row two starts; with i 15, a new page starts.
			if (i % 15 == 0)
			{
				gridVertical = CreateNewUiGrid(RootGrid, UIGrid.Arrangement.Vertical, 1950f, 320f);
			}
			if (i % 5 == 0)
			{
				gridHorizontal = CreateNewUiGrid(gridVertical, UIGrid.Arrangement.Horizontal, 390f, 0f);
			}

			CreateMapWidget(gridHorizontal, i + 1);
		}
	}

	private void CreateMapWidget(UIGrid parent, int index)
	{
		MapWidget widget = Instantiate(MapWidgetPrefab) as MapWidget;
        // In story mode the scene number is offset by the level counts of all earlier chapters.
        // With chapters of 10 and 12 levels and ChapterStory 2, count is 22 and widget 1 loads
        // story23. Its Index stays 1.
        int count = 0;
        if (Parameter.GetGameMode() == GameMode.PveStory)
        {
            for (int i = 0; i < LevelsManagerSingle.ChapterStory; i++)
            {
                count += LevelsManagerSingle.GetLevelsCount(i);
            }
        }
        widget.transform.parent = parent.transform;
		widget.transform.localPosition = Vector3.zero;
		widget.transform.localScale = Vector3.one;
		widget.transform.localRotation = Quaternion.identity;
		widget.Parameter = new MapWidgetArg(((Parameter.GetGameMode() == GameMode.PveStory ? PrefixMapSingle : PrefixMap))+ (count + index).ToString(), index, Parameter.GetGameMode());
		parent.Reposition();
	}

	private UIGrid CreateNewUiGrid(UIGrid parent, UIGrid.Arrangement arrangement, float cellWidth, float cellHeight)
	{
		GameObject gridGO = new GameObject();
		UIGrid newGrid = gridGO.AddComponent<UIGrid>();
		newGrid.arrangement = arrangement;
		newGrid.cellWidth = cellWidth;
		newGrid.cellHeight = cellHeight;

		newGrid.transform.parent = parent.transform;
		newGrid.transform.localPosition = Vector3.zero;
		newGrid.transform.localScale = Vector3.one;
		newGrid.transform.localRotation = Quaternion.identity;

		// Repositioning the parent lays the new grid out in its cell.
		parent.Reposition();

		return newGrid;
	}

	void Update() {
	}

    public override void Hide()
    {
        // This lets the argument undo its setup, such as showing the main menu again, before the
        // window hides.
        if (Parameter != null)
        {
            Parameter.Close();
        }

        base.Hide();
    }
}
