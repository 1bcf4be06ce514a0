/*
 * Loads the scenario file from TestHelper into the ScenarioEditor the way opening an event pack
 * does. It then checks the scenario list, ID changes, item edits and reordering written back to
 * the file, and the emotion preview. The editor works on GStaticData's scenario manager.
 * firstSetup is called after the path is set, and again after a set is added straight to the
 * manager, to refill the list.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalteVia;
using Xunit;

public class ScenarioEditorTests
{
	/// <summary>
	/// What Change Event-Pack does once its dialog has given the path.
	/// </summary>
	static ScenarioEditor openScenario(string strPath)
	{
		ScenarioEditor editor = (ScenarioEditor)GStaticData.staticData.getScenarioEditor();

		GStaticData.staticData.changeScenarioFilePath(strPath);
		editor.firstSetup();
		return editor;
	}

	[Fact]
	public void openedFileIsListedAndChangeIDMovesTheSelectedScenario()
	{
		MainForm form = TestHelper.startEditor();
		string strPath = TestHelper.writeScenario(TestHelper.makeDir());
		ScenarioEditor editor = openScenario(strPath);
		ListBox scenarios = TestHelper.find<ListBox>(editor, "listBoxScenarios");
		ComboBox types = TestHelper.find<ComboBox>(editor, "comboBox1");

		Assert.Equal(strPath, GStaticData.staticData.getScenarioFilePath());
		Assert.Equal(new object[] { "[10]:// opening", "[20]:// boss" }, new object[] { scenarios.Items[0], scenarios.Items[1] });
		// The type combo box holds 16 entries, with CREATEOBJECT's at index 12, which From Line
		// selects later.
		Assert.Equal(16, types.Items.Count);
		Assert.Equal("eCreateObject", types.Items[12]);

		editor.selectEventByIndex(0);
		// Scenario 10 has three items: TALK, EMOTION and MUSIC.
		Assert.Equal(3, TestHelper.find<ListBox>(editor, "listBoxItem").Items.Count);
		TestHelper.find<TextBox>(editor, "textBoxID").Text = "30";
		TestHelper.click(TestHelper.find<Button>(editor, "buttonScenarioChangeID"));

		// The list stays sorted by ID, so the renamed set moves below 20 and the selection follows
		// it.
		Assert.Equal(new object[] { "[20]:// boss", "[30]:// opening" }, new object[] { scenarios.Items[0], scenarios.Items[1] });
		Assert.Equal(1, scenarios.SelectedIndex);
		// The old key no longer has a set, and the new key holds the three items.
		Assert.Null(GStaticData.staticData.m_ScenarioManager.getSet(10));
		Assert.Equal(3, GStaticData.staticData.m_ScenarioManager.getSet(30).getItems().Count);

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void itemEditsAreWrittenToTheFile()
	{
		MainForm form = TestHelper.startEditor();
		string strPath = TestHelper.writeScenario(TestHelper.makeDir());
		ScenarioEditor editor = openScenario(strPath);
		ListBox items = TestHelper.find<ListBox>(editor, "listBoxItem");

		editor.selectEventByIndex(0);
		items.SelectedIndex = 2;
		// Item 2 is MUSIC,3. Its first option field becomes 9, and Save writes the file at once.
		TestHelper.find<TextBox>(editor, "textBoxOpt1").Text = "9";
		TestHelper.click(TestHelper.find<Button>(editor, "buttonSave"));
		Assert.Contains("MUSIC,9", File.ReadAllLines(strPath));

		// Up moves the item and writes the file.
		TestHelper.click(TestHelper.find<Button>(editor, "buttonItemUp"));
		// Up swaps MUSIC,9 with the EMOTION item above it. The file's first line is the section's
		// comment, so the range starts one line in.
		Assert.Equal(new[] { "[10]", "TALK,1,0,2,0,Hello", "MUSIC,9", "EMOTION,1,0,2,0,1,0,0,Hi" }, new System.Collections.Generic.List<string>(File.ReadAllLines(strPath)).GetRange(1, 4));

		// A typed line replaces the selected item; Save then writes it, an empty list of other
		// params too.
		items.SelectedIndex = 1;
		// Index 1 is now MUSIC,9. From Line parses the typed text into that item and picks its
		// type in the combo box, and the trailing comma reads as an empty list of other params.
		TestHelper.find<TextBox>(editor, "textBoxLine").Text = "CREATEOBJECT,1,2,3,4,5,6,7,8,";
		TestHelper.click(TestHelper.find<Button>(editor, "buttonFromLine"));
		Assert.Equal(12, TestHelper.find<ComboBox>(editor, "comboBox1").SelectedIndex);
		TestHelper.click(TestHelper.find<Button>(editor, "buttonSave"));
		Assert.Contains("CREATEOBJECT,1,2,3,4,5,6,7,8,", File.ReadAllLines(strPath));

		// A new scenario with no items takes an added one.
		GStaticData.staticData.m_ScenarioManager.add(5, new HPLNetScenarioSet(), new System.Collections.Generic.List<string> { "" });
		// The set was added straight to the manager, so firstSetup refills the list, and ID 5
		// sorts first, at index 0.
		editor.firstSetup();
		editor.selectEventByIndex(0);
		// Add works on a set that has no items.
		TestHelper.click(TestHelper.find<Button>(editor, "buttonItemAdd"));
		Assert.Single(GStaticData.staticData.m_ScenarioManager.getSet(5).getItems());

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void emotionPreviewShowsTheEmotionFrameAndNothingForOneNotLoaded()
	{
		MainForm form = TestHelper.startEditor();
		TestHelper.writeData(form);
		ScenarioEditor editor = openScenario(TestHelper.writeScenario(TestHelper.makeDir()));
		PictureBox preview = TestHelper.find<PictureBox>(editor, "pictureBox1");

		editor.selectEventByIndex(0);
		// Item 1 is EMOTION,1,0,2,0,1,0,0,Hi, whose emotion sprite is 1 and emotion sequence is 0.
		TestHelper.find<ListBox>(editor, "listBoxItem").SelectedIndex = 1;
		using (Bitmap bitmap = new Bitmap(8, 8))
		using (Graphics g = Graphics.FromImage(bitmap))
		{
			TestHelper.raise(preview, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 8, 8)));
			// Sprite 1 is player.png, written with red 50, so painting the preview puts that frame
			// in the box's Image.
			Assert.Equal(50, TestHelper.red(preview.Image));

			TestHelper.find<TextBox>(editor, "textBoxOpt5").Text = "99";
			TestHelper.click(TestHelper.find<Button>(editor, "buttonSave"));
			TestHelper.raise(preview, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 8, 8)));
			// With an option field set to 99 and saved, no loaded image matches, and the preview's
			// Image becomes null.
			Assert.Null(preview.Image);
		}

		TestHelper.stopEditor(form);
	}
}
