/*
 * Drives event-box editing on the map. A unit check shows that SelectData orders a drag's corners
 * before it copies cells. The editor-level checks show that mouse events on the map add or pick
 * boxes, that the palette's status label follows edits and saves, and that reopening the project
 * reads the boxes back. openEventLayer prepares what these checks need: a project open, the
 * scenario file loaded and a scenario picked in the palette.
 */
using System.IO;
using System.Windows.Forms;
using TalteVia;
using Xunit;

public class EventBoxTests
{
	[Fact]
	public void endSelectAfterADragUpAndLeftCopiesTheCells()
	{
		HPLNetMatrix matrix = new HPLNetMatrix(3, 3);
		SelectData selectData = new SelectData();

		for (int y = 0; y < 3; y++)
			for (int x = 0; x < 3; x++)
				matrix.set(x, y, 10 * y + x);

		// The selected-ID matrix is made 2x2 here, the size of the dragged area that is read back
		// below.
		selectData.createMatrix(2, 2);
		selectData.startSelect(2, 2);
		// The drag ends up and to the left of its start, so the corners come back swapped to
		// (1,1)-(2,2). The copy follows that order: cell (x,y) holds 10*y+x, so (1,1) is 11 and
		// (2,2) is 22.
		selectData.endSelect(1, 1, matrix);

		Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { selectData.getSelectStartMouseX(), selectData.getSelectStartMouseY(), selectData.getSelectEndMouseX(), selectData.getSelectEndMouseY() });
		Assert.Equal(new[] { 11, 12, 21, 22 }, new[] { selectData.m_SelectedIDMatrix.get(0, 0), selectData.m_SelectedIDMatrix.get(1, 0), selectData.m_SelectedIDMatrix.get(0, 1), selectData.m_SelectedIDMatrix.get(1, 1) });
	}

	/// <summary>
	/// The project's event layer, with the scenario file open and row 1 ([20]) picked in the
	/// palette's event tab.
	/// </summary>
	static PictureBox openEventLayer(MainForm form)
	{
		string strDir = TestHelper.writeData(form);
		Palette palette = (Palette)GStaticData.staticData.getPalette();

		// The project is opened before the scenario path is set, and the events row is picked
		// last, so the drags in the tests below have a scenario to assign.
		form.openProject(TestHelper.writeProject(strDir));
		GStaticData.staticData.changeScenarioFilePath(TestHelper.writeScenario(strDir));
		((ScenarioEditor)GStaticData.staticData.getScenarioEditor()).firstSetup();
		palette.setTabIndex(3);
		TestHelper.find<ListBox>(palette, "listBoxEvents").SelectedIndex = 1;
		return TestHelper.find<PictureBox>(form, "pictureBoxMap");
	}

	[Fact]
	public void dragAddsABoxForThePickedScenarioInEitherDirectionAndSaveAfterSaveAsWritesIt()
	{
		MainForm form = TestHelper.startEditor();
		PictureBox map = openEventLayer(form);
		HPLNetEventBoxManager boxes = GStaticData.staticData.m_EventBoxManager;

		// Saved under another name, the boxes go beside the map's CSVs as stage.txt.
		form.saveProjectAs(Path.Combine(TestHelper.makeDir(), "level2.prj"));

		// From cell (2,1) left to (0,1), then from (0,0) down to (0,1).
		TestHelper.mouse(map, "OnMouseDown", 80, 48);
		// At 32 pixels a cell, x 80 maps to column 2, x 16 to column 0 and y 48 to row 1. The box
		// is normalised to start at column 0 with a width of 3.
		TestHelper.mouse(map, "OnMouseUp", 16, 48);
		TestHelper.mouse(map, "OnMouseDown", 16, 16);
		TestHelper.mouse(map, "OnMouseUp", 16, 48);

		// Index 0 is the box from the project file, so the two drags are indices 1 and 2.
		Assert.Equal(3, boxes.getEventBoxesNum());
		Assert.Equal(new[] { 0, 1, 3, 1, 20 }, new[] { boxes.getEventBox(1).m_nCoordX, boxes.getEventBox(1).m_nCoordY, boxes.getEventBox(1).m_nCoordWidth, boxes.getEventBox(1).m_nCoordHeight, boxes.getEventBox(1).m_nScenarioID });
		Assert.Equal(new[] { 0, 0, 1, 2 }, new[] { boxes.getEventBox(2).m_nCoordX, boxes.getEventBox(2).m_nCoordY, boxes.getEventBox(2).m_nCoordWidth, boxes.getEventBox(2).m_nCoordHeight });
		// Adding boxes marks the list Changed until it is saved.
		Assert.Equal("Changed", TestHelper.find<Label>(GStaticData.staticData.getPalette(), "labelEventBoxStatus").Text);

		TestHelper.click(TestHelper.find<Button>(GStaticData.staticData.getPalette(), "buttonSaveEventBox"));
		Assert.Equal("Saved", TestHelper.find<Label>(GStaticData.staticData.getPalette(), "labelEventBoxStatus").Text);
		// The save after Save As writes stage.txt into the new project's directory, not into the
		// one writeProject used.
		Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(GStaticData.staticData.m_Project.m_strFilePath), "stage.txt")));
		// Reopening replaces the manager's boxes with the file's, so the same count and fields
		// show that the drag was written.
		form.openProject(GStaticData.staticData.m_Project.m_strFilePath);

		Assert.Equal(3, boxes.getEventBoxesNum());
		Assert.Equal(new[] { 0, 1, 3, 1, 20 }, new[] { boxes.getEventBox(1).m_nCoordX, boxes.getEventBox(1).m_nCoordY, boxes.getEventBox(1).m_nCoordWidth, boxes.getEventBox(1).m_nCoordHeight, boxes.getEventBox(1).m_nScenarioID });

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void clickOnABoxEditsItAndSelectsItsScenario()
	{
		MainForm form = TestHelper.startEditor();
		PictureBox map = openEventLayer(form);
		ScenarioEditor editor = (ScenarioEditor)GStaticData.staticData.getScenarioEditor();

		// The project's box covers cells (1,0) and (2,0) for scenario 20.
		TestHelper.mouse(map, "OnMouseDown", 80, 16);
		// A press and release on one cell edits the box there instead of adding one, so the count
		// stays at one.
		TestHelper.mouse(map, "OnMouseUp", 80, 16);

		Assert.Equal(1, GStaticData.staticData.m_EventBoxManager.getEventBoxesNum());
		Assert.Equal(GStaticData.staticData.m_EventBoxManager.getEventBox(0).m_nEditID, GStaticData.staticData.getEventBoxEditID());
		// The scenario list shows each set as its bracketed ID followed by its comment.
		Assert.Equal("[20]:// boss", TestHelper.find<ListBox>(editor, "listBoxScenarios").SelectedItem);

		TestHelper.stopEditor(form);
	}
}
