/*
 * Checks sprite lookups on the data that TestHelper.writeData loads. getImage takes sprite,
 * sequence and frame indices and returns null when any of them is out of range or empty.
 * getImageByMapID resolves a map ID through its kind to a sprite and sequence. The motion manager
 * reads a list file that names sprite files, which in turn name sequence files.
 */
using System.IO;
using TalteVia;
using Xunit;

public class SpriteTests
{
	[Fact]
	public void getImageGivesTheLoadedFrameAndNullForAnIndexNotLoaded()
	{
		MainForm form = TestHelper.startEditor();
		TestHelper.writeData(form);
		HPLNetLib.HPLNetSpriteContainer sprites = GStaticData.staticData.m_SpriteContainer;

		// Sprite 0's only sequence lists t0 to t3, so frame 2 is t2, written with red 30.
		Assert.Equal(30, TestHelper.red(sprites.getImage(0, 0, 2)));
		// Sprite 4 has one sequence per line, so sequence 1 is neutral1.png, red 80.
		Assert.Equal(80, TestHelper.red(sprites.getImage(4, 1, 0)));
		Assert.Null(sprites.getImage(0, 0, 4));
		Assert.Null(sprites.getImage(0, 1, 0));
		// Sprite 3 is the empty line in sprites.txt, and 9 is past the end of the list.
		Assert.Null(sprites.getImage(3, 0, 0));
		Assert.Null(sprites.getImage(9, 0, 0));
		Assert.Null(sprites.getImage(-1, 0, 0));

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void getImageByMapIDPicksTheSpriteOfEachObjectKind()
	{
		MainForm form = TestHelper.startEditor();
		TestHelper.writeData(form);
		GStaticData data = GStaticData.staticData;
		int nSpriteID = -1;
		int nSeqID = -1;

		// Map ID 1 is the player: sprite 1, sequence 0.
		Assert.Equal(50, TestHelper.red(data.getImageByMapID(1, ref nSpriteID, ref nSeqID)));
		Assert.Equal(new[] { 1, 0 }, new[] { nSpriteID, nSeqID });

		// An enemy's type indexes the enemy settings, whose sprite type gives the image.
		Assert.Equal(60, TestHelper.red(data.getImageByMapID(3, ref nSpriteID, ref nSeqID)));

		// ID 5 is a neutral of type 1, so it uses sprite 4, sequence 1, and its extra values 7 and
		// 8 stay as params.
		Assert.Equal(80, TestHelper.red(data.getImageByMapID(5, ref nSpriteID, ref nSeqID)));
		Assert.Equal(new[] { 4, 1 }, new[] { nSpriteID, nSeqID });
		Assert.Equal(90, TestHelper.red(data.getImageByMapID(6, ref nSpriteID, ref nSeqID)));
		Assert.Equal(8, nSpriteID);

		// ID 4 is the event box, which has no image, and 99 is not in mapitems.csv.
		Assert.Null(data.getImageByMapID(4, ref nSpriteID, ref nSeqID));
		Assert.Null(data.getImageByMapID(99, ref nSpriteID, ref nSeqID));
		Assert.Equal(7, data.m_mapMapItems[5].getParam(0));

		TestHelper.stopEditor(form);
	}

	[Fact]
	public void motionSequenceKeepsItsLastFrameAndObject()
	{
		string strDir = TestHelper.makeDir();
		HPLNetMotionManager motions = new HPLNetMotionManager();

		File.WriteAllText(Path.Combine(strDir, "seq.txt"), "Frame\nObject\nSpriteID=3\nFrame\nObject\nSpriteID=4\nObject\nSpriteID=5\n");
		File.WriteAllText(Path.Combine(strDir, "sprite.txt"), Path.Combine(strDir, "seq.txt"));
		File.WriteAllText(Path.Combine(strDir, "list.txt"), Path.Combine(strDir, "sprite.txt"));
		motions.loadSprites(Path.Combine(strDir, "list.txt"));

		HPLNetMotionSequence seq = motions.getSequence(0, 0);
		// Each Frame line starts a frame and each Object line adds to the current one. So the
		// second frame holds two objects, and the last SpriteID value, 5, is read as that object's
		// m_nSequenceID.
		Assert.Equal(2, seq.getFrameCount());
		Assert.Equal(2, seq.getFrame(1).getObjectCount());
		Assert.Equal(5, seq.getFrame(1).get(1).m_nSequenceID);
	}
}
