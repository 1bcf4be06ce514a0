/*
 * Checks start-up as the tests run it: data loaded, the palette created and shown, the third
 * menu's items opening the tool window and scenario editor, and the palette hiding on Close.
 */
using System.Windows.Forms;
using TalteVia;
using Xunit;

public class StartTests
{
	[Fact]
	public void startShowsThePaletteAndTheWindowMenuOpensEachWindow()
	{
		MainForm form = TestHelper.startEditor();
		GStaticData data = GStaticData.staticData;

		// The shipped data is loaded and the palette is handed over and shown.
		Assert.NotNull(data.m_SpriteContainer.getImage(data.getCommonSpriteID(), data.getTileSeqID(), 0));
		Assert.NotEmpty(data.m_mapMapItems);
		Assert.IsType<Palette>(data.getPalette());
		Assert.True(data.getPalette().Visible);

		foreach (ToolStripItem item in ((ToolStripMenuItem)form.MainMenuStrip.Items[2]).DropDownItems)
			item.PerformClick();

		Assert.IsType<ModeChanger>(data.getTool());
		Assert.True(data.getTool().Visible);
		Assert.IsType<ScenarioEditor>(data.getScenarioEditor());
		Assert.True(data.getScenarioEditor().Visible);

		// Closing the palette only hides it.
		data.getPalette().Close();
		Assert.False(data.getPalette().Visible);
		Assert.False(data.getPalette().IsDisposed);

		TestHelper.stopEditor(form);
	}
}
