/*
 * Opens the 3x2 project from TestHelper and checks what loading puts into the shared matrices and
 * event boxes. It checks that painting marks the title as changed and that Save As writes CSVs a
 * later open reads back. It also checks that undo reverses a drag one cell per step, and how
 * ModeChanger steps and clamps the map zoom.
 */
using System.IO;
using System.Windows.Forms;
using TalteVia;
using Xunit;

public class ProjectTests
{
	[Fact]
	public void openShowsTheProjectAtItsSizeWithoutTheCsvComment()
	{
		MainForm form = TestHelper.startEditor();
		string strDir = TestHelper.writeData(form);
		GStaticData data = GStaticData.staticData;

		form.openProject(TestHelper.writeProject(strDir));

		Assert.Equal(2, data.m_TerrainMatrix.getRowNum());
		// The CSV's comment line is skipped, so row 0 is the first line of numbers.
		Assert.Equal(new[] { 0, 1, 2 }, new[] { data.m_TerrainMatrix.get(0, 0), data.m_TerrainMatrix.get(1, 0), data.m_TerrainMatrix.get(2, 0) });
		Assert.Equal(6, data.m_ObjectsMatrix.get(2, 1));
		Assert.Equal(1, data.m_EventBoxManager.getEventBoxesNum());
		// Each side is the cell count times 32 pixels, plus one pixel.
		Assert.Equal(new System.Drawing.Size(3 * 32 + 1, 2 * 32 + 1), TestHelper.find<PictureBox>(form, "pictureBoxMap").Size);
		Assert.Equal("stage.prj", form.Text);

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void paintedCellIsSavedAndOpensAgain()
	{
		MainForm form = TestHelper.startEditor();
		string strDir = TestHelper.writeData(form);
		string strSaveDir = TestHelper.makeDir();
		GStaticData data = GStaticData.staticData;

		form.openProject(TestHelper.writeProject(strDir));
		data.setSelectedID(3, false);
		// x 48, y 16 is cell (1,0). The press alone paints it with ID 3 on the terrain layer, and
		// the title gains an asterisk.
		TestHelper.mouse(TestHelper.find<PictureBox>(form, "pictureBoxMap"), "OnMouseDown", 48, 16);
		Assert.Equal("stage.prj *", form.Text);

		form.saveProjectAs(Path.Combine(strSaveDir, "copy.prj"));
		Assert.Equal("copy.prj", form.Text);
		// The CSV keeps the name from the project file, stage.csv, but is written beside copy.prj,
		// with cell (1,0) now reading 3.
		Assert.Equal("0,3,2", File.ReadAllLines(Path.Combine(strSaveDir, "stage.csv"))[0]);

		form.openProject(Path.Combine(strSaveDir, "copy.prj"));
		Assert.Equal(3, data.m_TerrainMatrix.get(1, 0));
		Assert.Equal(6, data.m_ObjectsMatrix.get(2, 1));
		// The event-box file path also moves to the new directory.
		Assert.Equal(strSaveDir + @"\stage.txt", TestHelper.find<Label>(data.getPalette(), "labelEventBoxFile").Text);

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void undoPutsBackTheDraggedCellsOneByOne()
	{
		MainForm form = TestHelper.startEditor();
		string strDir = TestHelper.writeData(form);
		GStaticData data = GStaticData.staticData;
		PictureBox map = TestHelper.find<PictureBox>(form, "pictureBoxMap");

		form.openProject(TestHelper.writeProject(strDir));
		data.setLayer(GCommon.LAYER_OBJECTS);
		data.setSelectedID(5, false);
		TestHelper.mouse(map, "OnMouseDown", 16, 48);
		// Dragging from (0,1) to (1,1) paints both cells, and each is recorded as its own undo
		// step.
		TestHelper.mouse(map, "OnMouseMove", 48, 48);

		Assert.Equal(5, data.m_ObjectsMatrix.get(0, 1));
		Assert.Equal(5, data.m_ObjectsMatrix.get(1, 1));

		form.undo();
		// The last painted cell goes back first, to the 2 from stage_obj.csv, while (0,1) stays 5.
		Assert.Equal(2, data.m_ObjectsMatrix.get(1, 1));
		Assert.Equal(5, data.m_ObjectsMatrix.get(0, 1));
		form.undo();
		Assert.Equal(0, data.m_ObjectsMatrix.get(0, 1));

		// Nothing recorded: nothing happens.
		form.undo();
		Assert.Equal(0, data.m_ObjectsMatrix.get(0, 1));

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void modeChangerZoomStepsAndClampsTheMapViewAndTogglesTheGrid()
	{
		MainForm form = TestHelper.startEditor();
		string strDir = TestHelper.writeData(form);
		PictureBox map = TestHelper.find<PictureBox>(form, "pictureBoxMap");
		ModeChanger changer = new ModeChanger();

		form.openProject(TestHelper.writeProject(strDir));
		TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomInMain"));
		// One zoom-in step takes cells from 32 to 40 pixels.
		Assert.Equal(3 * 40 + 1, map.Width);

		for (int i = 0; i < 10; i++)
			TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomInMain"));
		// Zooming in stops at 64 pixels a cell.
		Assert.Equal(3 * 64 + 1, map.Width);

		for (int i = 0; i < 10; i++)
			TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomOutMain"));
		// Zooming out stops at 8 pixels a cell.
		Assert.Equal(3 * 8 + 1, map.Width);

		TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomResetMain"));
		Assert.Equal(3 * 32 + 1, map.Width);

		TestHelper.find<CheckBox>(changer, "checkBoxShowGridMain").Checked = false;
		Assert.False(GStaticData.staticData.isDrawGrid());

		changer.Dispose();
		TestHelper.stopEditor(form);
	}
}
