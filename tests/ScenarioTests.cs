/*
 * Checks scenario item lines and scenario files without the editor's UI. setup parses one
 * comma-separated line by its leading type word, and ToString writes the same line back. The
 * manager's load and save keep each section's comment lines with its ID.
 */
using System;
using System.IO;
using Xunit;

public class ScenarioTests
{
	[Theory]
	[InlineData("TALK,1,2,3,4,Hello,World")]
	[InlineData("EMOTION,1,2,3,4,7,8,0,Hi,Bye")]
	[InlineData("CREATEOBJECT,1,2,3,4,5,6,7,8,9,10")]
	[InlineData("CREATEOBJECT,1,2,3,4,5,6,7,8,")]
	[InlineData("SCROLL,REDUCE,5,6,7")]
	[InlineData("WAIT,5,1,0,0,0,0,1,0,1,0,0,0,0")]
	public void itemLineReadsBackToTheSameLine(string strLine)
	{
		HPLNetScenarioItem item = new HPLNetScenarioItem();

		item.setup(strLine);

		// Each line must read back unchanged, including CREATEOBJECT's trailing comma.
		Assert.Equal(strLine, item.ToString());
	}

	[Fact]
	public void itemLineFillsTheFieldsOfItsType()
	{
		HPLNetScenarioItem item = new HPLNetScenarioItem();

		item.setup("EMOTION,1,2,3,4,7,8,0,Hi,Bye");
		Assert.Equal((int)HPLNetScenarioItem.EDataType.eEmotion, item.getType());
		// After the type word, the second field is the left side's sequence, the fifth and sixth
		// are the emotion sprite and sequence, and the fields after the seventh are the messages.
		Assert.Equal(new[] { 2, 7, 8 }, new[] { item.m_TalkEmotion.m_Left.m_nSequenceID, item.m_TalkEmotion.m_nEmotionSpriteID, item.m_TalkEmotion.m_nEmotionSequenceID });
		Assert.Equal(new[] { "Hi", "Bye" }, item.m_TalkEmotion.m_vecMessages);

		item.setup("CREATEOBJECT,1,2,3,4,5,6,7,8,");
		// A trailing comma with nothing after it gives no other params, not one empty string.
		Assert.Empty(item.m_CreateObject.m_vecOtherParam);

		item.setup("WAIT,5,1,0,0,0,0,1,0,1,0,0,0,0");
		// After the 5 come six move flags, then six AI flags. 1,0,0,0,0,1 sets move 0 and 5, and
		// 0,1,0,0,0,0 sets AI 1 only.
		Assert.True(item.m_Wait.m_aryEnableObjectMove[0]);
		Assert.True(item.m_Wait.m_aryEnableObjectMove[5]);
		Assert.True(item.m_Wait.m_aryEnableObjectAI[1]);
		Assert.False(item.m_Wait.m_aryEnableObjectAI[0]);
	}

	[Theory]
	[InlineData("JUMP,1")]
	[InlineData("MUSIC,x")]
	[InlineData("MAP,1,2")]
	[InlineData("SCROLL,SIDEWAYS,1,2,3")]
	public void badItemLineThrows(string strLine)
	{
		// Each of these lines makes setup throw.
		Assert.ThrowsAny<Exception>(() => new HPLNetScenarioItem().setup(strLine));
	}

	[Fact]
	public void saveWritesWhatLoadReadsWithItsComments()
	{
		string strDir = TestHelper.makeDir();
		string strPath = Path.Combine(strDir, "in.txt");
		string strSaved = Path.Combine(strDir, "out.txt");
		HPLNetScenarioManager manager = new HPLNetScenarioManager();
		HPLNetScenarioManager loaded = new HPLNetScenarioManager();

		// The sections are out of order in the file; save writes them by ascending ID.
		File.WriteAllText(strPath, "// boss\n[20]\nMUSIC,4\n\n// opening\n[10]\nTALK,1,0,2,0,Hello\nSE,1,2\n");
		manager.load(strPath);
		manager.save(strSaved);
		loaded.load(strSaved);

		// The blank line between sections is kept as the first comment of [10]. Since sections are
		// written by ascending ID, the saved file starts with that blank line.
		Assert.Equal(new[] { "", "// opening", "[10]", "TALK,1,0,2,0,Hello", "SE,1,2", "// boss", "[20]", "MUSIC,4" },
			File.ReadAllLines(strSaved));
		Assert.Equal(new[] { "", "// opening" }, loaded.getComments(10));
		Assert.Equal(new[] { "// boss" }, loaded.getComments(20));
		Assert.Equal("SE,1,2", loaded.getSet(10).getItem(1).ToString());
	}
}
