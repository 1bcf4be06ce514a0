using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TalteVia;
using Xunit;

// The editor keeps its state in one static GStaticData, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the editor as Main does, writes small data files and projects, and raises the events that
/// a person's mouse and buttons raise.
/// </summary>
static class TestHelper
{
	public static string makeDir()
	{
		string strDir = Path.Combine(Path.GetTempPath(), "taltevia-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(strDir);
		return strDir;
	}

	public static MainForm startEditor()
	{
		GStaticData.staticData = new GStaticData();
		MainForm form = new MainForm();
		form.Show();
		return form;
	}

	public static void stopEditor(MainForm form)
	{
		GStaticData data = GStaticData.staticData;

		if (data.getTool() != null)
			data.getTool().Dispose();
		data.getScenarioEditor().Dispose();
		data.getPalette().Dispose();
		form.Dispose();
	}

	/// <summary>
	/// One-colour 4x4 images: sprite 0 has a tile sequence of four frames, sprite 1 the player,
	/// sprite 2 an enemy, sprite 4 the neutrals and sprite 8 the items. The pixel's red value tells
	/// the images apart.
	/// </summary>
	public static string writeData(MainForm form)
	{
		string strDir = makeDir();
		string[] aryNames = { "t0", "t1", "t2", "t3", "player", "enemy", "neutral0", "neutral1", "item0" };

		for (int i = 0; i < aryNames.Length; i++)
		{
			using (Bitmap bitmap = new Bitmap(4, 4))
			{
				bitmap.SetPixel(0, 0, Color.FromArgb(255, 10 * (i + 1), 0, 0));
				bitmap.Save(Path.Combine(strDir, aryNames[i] + ".png"), ImageFormat.Png);
			}
		}
		File.WriteAllLines(Path.Combine(strDir, "sprites.txt"), new[] { "// sprites", "s0.txt", "s1.txt", "s2.txt", "", "s4.txt", "", "", "", "s8.txt" });
		File.WriteAllText(Path.Combine(strDir, "s0.txt"), "t0.png,t1.png,t2.png,t3.png\n");
		File.WriteAllText(Path.Combine(strDir, "s1.txt"), "player.png\n");
		File.WriteAllText(Path.Combine(strDir, "s2.txt"), "enemy.png\n");
		File.WriteAllText(Path.Combine(strDir, "s4.txt"), "neutral0.png\nneutral1.png\n");
		File.WriteAllText(Path.Combine(strDir, "s8.txt"), "item0.png\n");
		// Map IDs: 1 player, 2 and 3 enemies, 4 event box, 5 neutral of type 1, 6 item.
		File.WriteAllText(Path.Combine(strDir, "mapitems.csv"), "// map items\n1,0,0\n2,1,0\n3,1,1\n4,2,0\n5,3,1,7,8\n6,4,0\n");
		File.WriteAllText(Path.Combine(strDir, "enemies.csv"), "// enemies\n0,Unused\n2,Bat\n");

		form.loadDataFiles(strDir);
		return strDir;
	}

	/// <summary>
	/// A 3x2 project stage.prj with stage.csv, stage_obj.csv and the event-box file stage.txt.
	/// </summary>
	public static string writeProject(string strDir)
	{
		File.WriteAllText(Path.Combine(strDir, "stage.prj"), "Size=3,2\nTerrain=stage.csv\nObjects=stage_obj.csv\nPlayerStartIndex=0\n");
		File.WriteAllText(Path.Combine(strDir, "stage.csv"), "// terrain\n0,1,2\n3,2,1\n");
		File.WriteAllText(Path.Combine(strDir, "stage_obj.csv"), "1,0,0\n0,2,6\n");
		File.WriteAllText(Path.Combine(strDir, "stage.txt"), "1,0,2,1,20\n");
		return Path.Combine(strDir, "stage.prj");
	}

	public static string writeScenario(string strDir)
	{
		string strPath = Path.Combine(strDir, "scenario.txt");

		File.WriteAllText(strPath, "// opening\n[10]\nTALK,1,0,2,0,Hello\nEMOTION,1,0,2,0,1,0,0,Hi\nMUSIC,3\n\n// boss\n[20]\nMUSIC,4\n");
		return strPath;
	}

	public static T find<T>(Control parent, string strName) where T : Control
	{
		return (T)parent.Controls.Find(strName, true)[0];
	}

	public static void raise(Control control, string strMethod, EventArgs e)
	{
		MethodInfo method = typeof(Control).GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null);
		method.Invoke(control, new object[] { e });
	}

	public static void click(Control control)
	{
		raise(control, "OnClick", EventArgs.Empty);
	}

	public static void mouse(Control control, string strMethod, int nX, int nY)
	{
		raise(control, strMethod, new MouseEventArgs(MouseButtons.Left, 1, nX, nY, 0));
	}

	public static int red(Image image)
	{
		return ((Bitmap)image).GetPixel(0, 0).R;
	}
}
