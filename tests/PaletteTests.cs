/*
 * Checks how palette clicks turn into the shared selected ID at each zoom, and which layer each
 * palette tab sets. ModeChanger's buttons and check box drive the palette's zoom and grid.
 */
using System.Windows.Forms;
using TalteVia;
using Xunit;

public class PaletteTests
{
	[Fact]
	public void clickSelectsTheIDUnderItAtEachPaletteZoom()
	{
		MainForm form = TestHelper.startEditor();
		TestHelper.writeData(form);
		GStaticData data = GStaticData.staticData;
		Palette palette = (Palette)data.getPalette();
		ModeChanger changer = new ModeChanger();

		// Tiles are frames 0 to 3, 32 pixels apart at 100 %.
		TestHelper.mouse(TestHelper.find<PictureBox>(palette, "pictureBoxTerrain"), "OnMouseDown", 70, 5);
		// 70 / 32 rounds down to index 2.
		Assert.Equal(2, data.getSelectedID());

		// At 150 % the same point is over the second tile.
		TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomInPalette"));
		// Two zoom steps give 150 %, so tiles are 48 pixels apart and 70 / 48 is index 1.
		TestHelper.click(TestHelper.find<Button>(changer, "buttonZoomInPalette"));
		TestHelper.mouse(TestHelper.find<PictureBox>(palette, "pictureBoxTerrain"), "OnMouseDown", 70, 5);
		Assert.Equal(1, data.getSelectedID());

		// Tab 1 holds map IDs 1, 4, 5, 6 (not enemies); tab 2 the enemies 2, 3.
		palette.setTabIndex(1);
		TestHelper.mouse(TestHelper.find<PictureBox>(palette, "pictureBoxObjects"), "OnMouseDown", 100, 5);
		// The 150 % zoom still applies on this tab: 100 / 48 is index 2 of 1, 4, 5, 6, which is ID
		// 5.
		Assert.Equal(5, data.getSelectedID());
		palette.setTabIndex(2);
		TestHelper.mouse(TestHelper.find<PictureBox>(palette, "pictureBoxEnemies"), "OnMouseDown", 50, 5);
		// 50 / 48 is index 1, the enemy with ID 3.
		Assert.Equal(3, data.getSelectedID());

		// A point past the last item selects nothing.
		TestHelper.mouse(TestHelper.find<PictureBox>(palette, "pictureBoxEnemies"), "OnMouseDown", 100, 5);
		// 100 / 48 is index 2, but only two enemies are listed, so the earlier selection stays.
		Assert.Equal(3, data.getSelectedID());

		TestHelper.find<CheckBox>(changer, "checkBoxShowGridPalette").Checked = false;
		Assert.False(data.m_bIsShowGridPalette);

		changer.Dispose();
		TestHelper.stopEditor(form);
	}

	[Fact]
	public void tabChangeSetsTheLayer()
	{
		MainForm form = TestHelper.startEditor();
		Palette palette = (Palette)GStaticData.staticData.getPalette();

		palette.setTabIndex(2);
		Assert.Equal(GCommon.LAYER_OBJECTS, GStaticData.staticData.getLayer());
		palette.setTabIndex(3);
		// Tab 3, the event tab used by the event-box tests, sets layer 2.
		Assert.Equal(2, GStaticData.staticData.getLayer());
		palette.setTabIndex(0);
		Assert.Equal(GCommon.LAYER_TERRAIN, GStaticData.staticData.getLayer());

		TestHelper.stopEditor(form);
	}
}
